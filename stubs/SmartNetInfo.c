/*
 * Stand-in for the device's native library SmartNetInfo (not the real device library).
 * FormMain calls these two entry points to rotate the display and switch the backlight; here
 * each request is only printed, and 0 is returned as the device does on success.
 * Build: gcc -shared -fPIC -o libSmartNetInfo.so SmartNetInfo.c (beside BrineNex.exe).
 */
#include <stdio.h>

unsigned int NetInfo_SetDisplayOrientation(unsigned int NewOrientation)
{
    printf("SmartNetInfo: NetInfo_SetDisplayOrientation(%u)\n", NewOrientation);
    fflush(stdout);
    return 0;
}

unsigned int NetInfo_SetBacklightPower(unsigned int NewRequierement)
{
    printf("SmartNetInfo: NetInfo_SetBacklightPower(%u)\n", NewRequierement);
    fflush(stdout);
    return 0;
}

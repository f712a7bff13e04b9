/*
 * Starts the Windows Forms message loop with FormMain as the main window.
 */
using System;
using System.Windows.Forms;

namespace BrineNex
{
    static class Program
    {
        [MTAThread] 
        static void Main()
        {
            Application.Run(new FormMain());
        }
    }
}

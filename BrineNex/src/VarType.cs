namespace BrineNex
{
    /// <summary>
    /// The kinds of var tile, numbered as the TYPE attribute of a var element stores them.
    /// FormMain.CreateVar picks the control for each.
    /// </summary>
    public enum VarType
    {
        NORMAL,
        CLOCK_UTC,
        CLOCK_SEC,
        DOUBLE,
        DBL_CLOCK_UTC,
        DBL_CLOCK_SEC,
        BAR_H,
        SELECT,
        UPDOWN,
        ACTION,
        SET_VALUE,
        PING,
        TEXT,
        ALARM,
        DBL_ALARM,
        SHELL
    }
}

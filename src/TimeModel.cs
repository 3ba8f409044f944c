/*
 * Serializable container holding each date and time part as a string.
 */
using System;

[Serializable]
public class TimeModel
{
    public string Year;
    public string Month;
    public string DayOfWeek;
    public string DayOfYear;
    public string Hour;
    public string Minute;
    public string Second;
}

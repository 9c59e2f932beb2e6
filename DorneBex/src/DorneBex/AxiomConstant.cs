namespace DorneBex
{
    /// <summary>Size of the weekly chart: 7 days of 48 half-hour blocks.</summary>
    public static class AxiomConstant
    {
        public const int User_Work_Hours_Days_On_Week = 7;
        public const int User_Work_Hours_Time_Blocks_On_Day = 48;
    }
}

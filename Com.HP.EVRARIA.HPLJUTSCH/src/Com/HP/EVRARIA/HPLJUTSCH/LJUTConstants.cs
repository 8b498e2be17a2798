namespace Com.HP.EVRARIA.HPLJUTSCH
{
    /// <summary>
    /// Values for HP LaserJet Usability Toolkit Scheduler
    /// </summary>
    public struct LJUTConstants
    {
        public const string WINDOWS_RUN_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        public const string EXTERNAL_NAME = "HP LJ Customer Participation Program";
        public const string HPLJUT_NAME = "HP LJ UT";
    }//Constants_LJUTScheduler

}//namespace Com.HP.EVRARIA.HPLJUTSCH

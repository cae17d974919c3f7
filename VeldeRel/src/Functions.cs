namespace VeldeRel
{
    /// <summary>
    /// Values the schedulers store and compare: who a schedule belongs to, the object kind, the
    /// scheduler state and the day/month bit flags of the WEEKDAYS and MONTHS columns (the same
    /// bits frmAppBlockScheduler tests by number).
    /// </summary>
    public class Functions
    {
        /// <summary>SCH_TYPE of a schedule: internet (group) or app blocker schedules.</summary>
        public enum schedulerFor { GROUP = 1, APPLICATION = 2 }
        /// <summary>Object type of a system node in the computer tree (1) or the user tree (2).</summary>
        public enum configFor { GROUP = 1, MACHINE = 2 }
        /// <summary>Log type of the operator's (utility) entries.</summary>
        public enum IDType { COMPUTER = 1 }
        public enum schStatus { OFF = 0, ON = 1 }
        public enum weekDays { SUN = 1, MON = 2, TUE = 4, WED = 8, THU = 16, FRI = 32, SAT = 64 }
        public enum months { JAN = 1, FEB = 2, MAR = 4, APR = 8, MAY = 16, JUN = 32, JUL = 64, AUG = 128, SEP = 256, OCT = 512, NOV = 1024, DEC = 2048 }
    }

    /// <summary>Log type of an entry sent with BCAddin.SendLogToConsole; errors are type 0.</summary>
    public enum ConsoleState { Error = 0 }

    /// <summary>
    /// ENABLE_APP_MESSAGE values of GROUP_SET_MESSAGE_APP_BC: 3 shows the message box, 0 none.
    /// </summary>
    public class eMessage
    {
        public enum enumApp { NONE = 0, PROMPT = 3 }
    }

    /// <summary>Tree image index of a group node and of an organisational unit node.</summary>
    public enum ObjectsImageID { Group = 0, OU = 1 }

    /// <summary>SCH_TYPE of the internet schedules of a group and of a custom group.</summary>
    public class SchedulerType
    {
        public enum SchType { GroupSchedule = 1, CustomGroupSchedule = 3 }
    }
}

namespace SharedBrowseControl
{
    public class Global
    {
        /// <summary>
        /// The console's group type: 0 for the computer tree's custom groups, 1 for the user tree
        /// (directory) groups.
        /// </summary>
        public enum GroupType { Custom = 0, AD = 1 }
    }
}

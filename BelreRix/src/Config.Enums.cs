namespace BelreRix
{
    /// <summary>
    /// The enums and callbacks of Config that its callers name. The solution numbers follow
    /// CWPluginManager: 0 AccessPatrol (CalsaRix), 1 BrowseControl (SelneTo), 2 BrowseReporter
    /// (VelleRia), 3 PowerManager (ZensaVia); the product panels carry the tags 1 BC, 2 BR, 3 AP,
    /// 4 PM (FillTempProductPanels). Tree and list images: 0 group, 3 online computer or user, 4
    /// offline, 5 the root of a tree, 7 a computer that is connecting, 8 one with blocked sites.
    /// </summary>
    public partial class Config
    {
        public delegate void SetMessagesCallback(int intType);

        public enum SolutionStatus : int { ClickBC = 1, ClickBR = 2, ClickAP = 3, ClickPM = 4 }
        public enum SolutionUpgrade : int { Upgraded = 0, NotUpgraded = 1, BuyUpdate = 2 }
        public enum TreeImages : int { imgGroup = 1, imgComputerOnline = 3, imgComputerOffline = 4, imgUserOnline = 3, imgUserOffline = 4, imgRoot = 0 }
        public enum bcChoice : int { None = -1, AP = 0, BC = 1, BR = 2, PM = 3 }
        public enum bcUI : int { AP = 0, BC = 1, BR = 2, PM = 3 }
        public enum AddinsListing : int { AccessPatrol = 0, BrowseControl = 1, BrowseReporter = 2, enPowerManager = 3, ContentFilter = 4 }
        public enum bcComputerColIndex : int { Computer = 0, Version = 1, IPAddress = 2, BrowseStatus = 3 }
        public enum bcUserColIndex : int { User = 0, Computer = 1, Status = 2 }
        public enum bcType : int { Computer = 0, User = 1 }
        public enum enumMessage : int { MSG_CLIENT_INSTALLATION = 1, MSG_WELCOME_SCREEN = 2, MSG_LICENSE_EXPIRED = 3, MSG_DATABASE_SIZE_EXCEEDS = 4, MSG_MODE_CHANGE = 5 }
        public enum g_refresh : int { COMPUTER = 0, USER = 1, OTHERS = 2 }
    }

    public partial class OperatorConfig
    {
        public enum enumOperatorGroup : int { Administrators = 0, NormalUsers = 1 }
    }

    public enum OperatorType : int { ADMIN = 0, COMPUTEROPERATOR = 1, USEROPERATOR = 2 }

    public enum SolutionType : int { AP = 0, BC = 1, BR = 2, PM = 3 }

    public enum NewLicenceMode : int { PERUSER = 0, PERCOMPUTER = 1 }

    public enum WelcomeScreenStatus : int { DISABLE = 0, ENABLE = 1 }

    /// <summary>
    /// The values getDaysLeft and the status bar compare with: a solution number that is not open
    /// or not installed, and the day count a registered solution reports.
    /// </summary>
    public static class Solutions
    {
        public const int NO_SOLUTION_OPENED = -1;
        public const int NO_SOLUTIONS_AVAILABLE = -2;
        public const int SOLUTION_REGISTERED = 9999;
    }

    /// <summary>The image numbers of a computer's socket state in the trees and lists.</summary>
    public static class enSOCKET_IMAGENO
    {
        public const int MC_GREEN = 3;
        public const int MC_RED = 4;
        public const int MC_YELLOW = 7;
    }

    public static class clsCommon
    {
        public enum ComputerImages : int { csHasBlockedURLs = 8 }
        public enum ViewResource : int { csPage = 0, csAll = 1 }
    }

    public static class ContStrings
    {
        public enum OperatorTypes : int { Admin = 0, ComputerOperator = 1, UserOperator = 2 }
    }
}

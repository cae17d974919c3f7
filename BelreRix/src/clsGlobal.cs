namespace BelreRix
{
    /// <summary>The group types the socket commands carry: 0 a computer (lab) group, 1 a user group.</summary>
    public static class clsGlobal
    {
        public enum enumGroupType : int { bcLabGroup = 0, bcUserGroup = 1 }
    }

    /// <summary>The kinds of program the AppBlocker list holds.</summary>
    public static class cBLProgramAlert
    {
        public enum enumEXEType : int { EXE_TYPE_NORMAL = 0, EXE_TYPE_BROWSER = 1, EXE_TYPE_EDGE = 2 }
    }

    /// <summary>The application modes of BrowseControl (cwClient.getAppMode).</summary>
    public static class TreeViewClassNamespace
    {
        public enum appMode : int { Normal = 0, AppBlocker = 1 }
    }
}

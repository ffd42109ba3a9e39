// Stand-in for SolidWorks.Interop.swconst: the enums and members that MXTableDrive names.
namespace SolidWorks.Interop.swconst
{
    public enum swDocumentTypes_e
    {
        swDocNONE,
        swDocPART,
        swDocASSEMBLY,
        swDocDRAWING
    }

    public enum swComponentSuppressionState_e
    {
        /// <summary>
        /// Values count from 0 here, while SolidWorks starts this enum with suppressed as 0 and
        /// lightweight as 1.
        /// </summary>
        swComponentLightweight,
        swComponentFullyLightweight,
        swComponentFullyResolved
    }

    public enum swDimensionType_e
    {
        swLinearDimension,
        swChamferDimension
    }

    public enum swInConfigurationOpts_e
    {
        swThisConfiguration
    }

    public enum swDesignTableUpdateOptions_e
    {
        swDesignTableUpdateDimensions = 1,
        swDesignTableUpdateExcel = 2
    }

    public enum swDesignTableSourceLocation_e
    {
        swDesignTableSourceExternalFile
    }
}

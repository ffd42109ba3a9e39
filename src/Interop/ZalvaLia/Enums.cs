/*
 * Declares the integer-coded enums of this interop namespace: query kinds, outcome codes for add,
 * fetch, load and save operations, indices of named fields, and reservation states. Every member
 * has an explicit value, so reordering or inserting members leaves existing numbers unchanged.
 */
namespace Interop.ZalvaLia
{
    public enum zvsQueryTypes_e
    {
        zvsQuery_AllVersions = 0,
        zvsQuery_AllKnownConfigs = 1,
        zvsQuery_Generic = 2,
        zvsQuery_Verw = 3,
        zvsQuery_Struct = 4
    }

    /// <summary>
    /// Zero means success; each other value names one failure, numbered 1 to 10 without gaps.
    /// </summary>
    public enum zvsAddResult_e
    {
        zvsAddOk = 0,
        zvsAdd_NoIdentVersionType = 1,
        zvsAdd_NoSourceFile = 2,
        zvsAdd_SourceFileNotExists = 3,
        zvsAdd_FieldsMissing = 4,
        zvsAdd_InternalDBError = 5,
        zvsAdd_SaveToDBError = 6,
        zvsAdd_WorkspaceNotExists = 7,
        zvsAdd_CopyError = 8,
        zvsAdd_KeysAlreadyExist = 9,
        zvsAdd_DestinationFileAlreadyExists = 10,
    }

    /// <summary>
    /// As with the add codes, zero is the success value and 1 to 4 name distinct failures.
    /// </summary>
    public enum zvsFetchResult_e
    {
        zvsFetchOk = 0,
        zvsFetchNoResult = 1,
        zvsFetchNoDocumentActive = 2,
        zvsFetchMissingSearchParams = 3,
        zvsFetchMoreThanOneResult = 4,
    }

    /// <summary>
    /// Only the success value 0 is named, so any other number cast to this type has no member name.
    /// </summary>
    public enum zvsLoadResult_e
    {
        zvsLoadOk = 0
    }

    public enum zvsSaveResult_e
    {
        zvsSave_FieldsSaved = 0,
        zvsSave_NoUniqueKeys = 1,
        zvsSave_DataRowNotExists = 2,
        zvsSave_InternalAbortOnSave = 3
    }

    /// <summary>
    /// Values run contiguously from 0 to 59 in declaration order, not alphabetical order; for
    /// example zvsCONFIG is 29 and zvsFIELD3 follows it at 30.
    /// </summary>
    public enum zvsFieldNames_e
    {
        zvsBEN1 = 0,
        zvsBEN2 = 1,
        zvsCHANGE_NOTE = 2,
        zvsCHANGE_TEXT = 3,
        zvsCHANGED_AT = 4,
        zvsCHANGED_BY = 5,
        zvsCREATED_AT = 6,
        zvsCREATED_BY = 7,
        zvsDIN = 8,
        zvsFIELD1 = 9,
        zvsFIELD2 = 10,
        zvsFORMAT = 11,
        zvsIDENT = 12,
        zvsLOCKED_BY = 13,
        zvsMAT = 14,
        zvsRAW = 15,
        zvsREL_AT = 16,
        zvsREL_BY = 17,
        zvsREPLACED = 18,
        zvsREPLACES = 19,
        zvsRES_BY = 20,
        zvsSCALE1 = 21,
        zvsSCALE2 = 22,
        zvsSOURCE = 23,
        zvsTYPE = 24,
        zvsWEIGHT = 25,
        zvsWORKSPACE = 26,
        zvsFILENAME = 27,
        zvsVERSION = 28,
        zvsCONFIG = 29,
        zvsFIELD3 = 30,
        zvsFIELD4 = 31,
        zvsNORM_AT = 32,
        zvsNORM_BY = 33,
        zvsVERT = 34,
        zvsFIELD5 = 35,
        zvsFIELD6 = 36,
        zvsFIELD7 = 37,
        zvsFIELD8 = 38,
        zvsFIELD9 = 39,
        zvsSTATUS = 40,
        zvsEXPORTED_AT = 41,
        zvsEXPORTED_BY = 42,
        zvsSWXVER = 43,
        zvsSYNC = 44,
        zvsSECURE = 45,
        zvsINTERNAL1 = 46,
        zvsINTERNAL2 = 47,
        zvsINTERNAL3 = 48,
        zvsFIELD10 = 49,
        zvsFIELD11 = 50,
        zvsFIELD12 = 51,
        zvsFIELD13 = 52,
        zvsFIELD14 = 53,
        zvsFIELD15 = 54,
        zvsFIELD16 = 55,
        zvsFIELD17 = 56,
        zvsFIELD18 = 57,
        zvsFIELD19 = 58,
        zvsMEMO = 59,
    }

    /// <summary>
    /// Codes start at 4001 rather than 0, so they do not overlap the values of the other enums
    /// here.
    /// </summary>
    public enum mxReserveResult_e
    {
        mxResNOTRESERVED = 4001,
        mxResRESERVED_BY_CURRENTUSER = 4002,
        mxResRESERVED_BY_OTHERUSER = 4003,
        mxResNOT_IN_ZALVALIA = 4004
    }
}

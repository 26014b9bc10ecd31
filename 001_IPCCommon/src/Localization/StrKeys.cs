/*
 * Numbering starts at strAppTitle = 0 and each later key counts up by one, so order fixes values.
 */
namespace IPCCommon.Localization
{
    /// <summary>
    /// 语言资源键名称
    /// </summary>
    public enum StrKeys
    {
        strAppTitle = 0,
        strYes,
        strNo,
        strCancel,
        strOK,
        strRetry,
        strStop,
        strIgnore,
        msgNotAllowEmpty,
        msgValueInvalid,
        msgUserNotExists,
        msgPasswordError
    }
}

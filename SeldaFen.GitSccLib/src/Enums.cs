/*
 * Enumerations for source-control text messages and their return codes, options and option values,
 * user options, revision requests, combinable file status bits, and the viewer used for modified
 * files. Most members take values that count up from the first explicit number, so reordering them
 * changes their numbers.
 */
using System;
using System.Reflection;


namespace SeldaFen.GitSccLib {
    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    public enum TextOutMsgType {
            /// <summary>
            /// Numbering starts at 1, so the members count up from it: WARNING 2, ERROR 3, STATUS
            /// 4, DOCANCEL 5, STARTCANCEL 6, STOPCANCEL 7, then the background messages 8 to 11.
            /// </summary>
            SCC_MSG_INFO = 1,
            SCC_MSG_WARNING, 
            SCC_MSG_ERROR,
            SCC_MSG_STATUS,
            SCC_MSG_DOCANCEL,
            SCC_MSG_STARTCANCEL, 
            SCC_MSG_STOPCANCEL,
            SCC_MSG_BACKGROUND_IS_CANCELLED, 
            SCC_MSG_BACKGROUND_ON_BEFORE_GET_FILE, 
            SCC_MSG_BACKGROUND_ON_AFTER_GET_FILE, 
            SCC_MSG_BACKGROUND_ON_MESSAGE,
            /// <summary>
            /// These two aliases mark the background range, 8 to 11. A value v is a background
            /// message when FIRST &lt;= v &lt;= LAST, so any new background member must stay
            /// between IS_CANCELLED and ON_MESSAGE.
            /// </summary>
            SCC_FIRST_BACKGROUND_MSG=SCC_MSG_BACKGROUND_IS_CANCELLED,
            SCC_LAST_BACKGROUND_MSG = SCC_MSG_BACKGROUND_ON_MESSAGE,
    };

    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    public enum TextOutRtn {
        SCC_MSG_RTN_CANCEL = -1,
        /// <summary>
        /// Follows CANCEL, so OK is 0.
        /// </summary>
        SCC_MSG_RTN_OK
    }

    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    public enum SccOptions {
        /// <summary>
        /// Options count up from 1, ending with SHARESUBPROJ at 6.
        /// </summary>
        SCC_OPT_EVENTQUEUE =1,
        SCC_OPT_USERDATA, 
        SCC_OPT_HASCANCELMODE,
        SCC_OPT_NAMECHANGEPFN, 
        SCC_OPT_SCCCHECKOUTONLY, 
        SCC_OPT_SHARESUBPROJ
    }

    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    public enum SccOptValues {
        /// <summary>
        /// The names share the values 0 and 1, so ToString on such a value may give any aliasing
        /// name. Compare values, not names.
        /// </summary>
        SCC_OPT_EQ_DISABLE =0,
        SCC_OPT_EQ_ENABLE = 1,
        SCC_OPT_HCM_NO = 0,
        SCC_OPT_HCM_YES = 1,
        SCC_OPT_SCO_NO=0,
        SCC_OPT_SCO_YES = 1,
    }

    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    public enum SccUserOptions {
        SCC_USEROPT_CHECKOUT_LOCALVER = 1
    }

    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    public enum SccUserOptValues {
        SCC_USEROPT_COLV_NO = 0,
        SCC_USEROPT_COLV_YES = 1,
        /// <summary>
        /// A third state beside no and yes.
        /// </summary>
        SCC_USEROPT_COLV_DISABLED = 2
    }

    [Obfuscation(Feature = "renaming", ApplyToMembers = false)]
    public enum SccRevCode {
        SCCREV_GETCOMMENT = 0,
        /// <summary>
        /// REVISIONINFO is 1.
        /// </summary>
        SCCREV_REVISIONINFO
    }

    [Obfuscation(Feature = "renaming", ApplyToMembers = false),Flags]
    public enum SccStatus {
        /// <summary>
        /// -1 has every bit set, so test it by equality: masking any flag against it gives a
        /// nonzero result.
        /// </summary>
        SCC_STATUS_INVALID = -1, 
        /// <summary>
        /// Zero means no bits are set. HasFlag with 0 is always true, so test this state by
        /// equality.
        /// </summary>
        SCC_STATUS_NOTCONTROLLED = 0, 
        SCC_STATUS_CONTROLLED = (1), 
        /// <summary>
        /// Single bits combine with OR, e.g. CONTROLLED | CHECKEDOUT = 3.
        /// </summary>
        SCC_STATUS_CHECKEDOUT = (1 << 1), 
        SCC_STATUS_OUTOTHER = (1 << 2), 
        SCC_STATUS_OUTEXCLUSIVE = (1 << 3), 
        SCC_STATUS_OUTMULTIPLE = (1 << 4), 
        SCC_STATUS_OUTOFDATE = (1 << 5), 
        SCC_STATUS_DELETED = (1 << 6), 
        SCC_STATUS_LOCKED = (1 << 7), 
        SCC_STATUS_MERGED = (1 << 8), 
        SCC_STATUS_SHARED = (1 << 9), 
        SCC_STATUS_PINNED = (1 << 10), 
        SCC_STATUS_MODIFIED = (1 << 11), 
        SCC_STATUS_OUTBYUSER = (1 << 12),
        SCC_STATUS_NOMERGE = (1 << 13),
        SCC_STATUS_RESERVED_1 = (1 << 14),
        SCC_STATUS_RESERVED_2 = (1 << 15),
        SCC_STATUS_RESERVED_3 = (1 << 16),
    } ;
    
    /// <summary>
    /// Tools to view initial and final version of modified files
    /// </summary>
    public enum ViewToolKind {
        /// <summary>
        /// Display text can be read through the Description attribute.
        /// </summary>
        [System.ComponentModel.Description("Built-in viewer")]
        BuiltIn,
        [System.ComponentModel.Description("External view tool")]
        External
    }
}

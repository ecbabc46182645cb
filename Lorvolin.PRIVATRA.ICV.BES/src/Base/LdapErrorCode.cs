/*
 * Names the result codes of LDAP operations with the numbers used by the LDAP protocol and its
 * common client libraries, so a raw integer result can be cast to this type and compared by name.
 * The values from 0x51 upward are codes that client libraries report themselves, not codes sent by
 * a server.
 */
namespace Lorvolin.PRIVATRA.ICV.BES.Base
{
    /// <summary>
    /// LDAPエラーコード定義
    /// </summary>
    public enum LdapErrorCode
    {
        /// <summary>
        /// Zero means success. It is also the value of an LdapErrorCode field that was never
        /// assigned, so a result that was never set reads as LDAP_SUCCESS.
        /// </summary>
        LDAP_SUCCESS = 0x00,
        LDAP_OPERATIONS_ERROR = 0x01,
        LDAP_PROTOCOL_ERROR = 0x02,
        LDAP_TIMELIMIT_EXCEEDED = 0x03,
        LDAP_SIZELIMIT_EXCEEDED = 0x04,
        LDAP_COMPARE_FALSE = 0x05,
        LDAP_COMPARE_TRUE = 0x06,
        LDAP_STRONG_AUTH_NOT_SUPPORTED = 0x07,
        LDAP_STRONG_AUTH_REQUIRED = 0x08,
        LDAP_PARTIAL_RESULTS = 0x09,
        LDAP_REFERRAL = 0x0A,
        LDAP_ADMIN_LIMIT_EXCEEDED = 0x0B,
        LDAP_UNAVAILABLE_CRITICAL_EXTENSION = 0x0C,
        LDAP_CONFIDENTIALITY_REQUIRED = 0x0D,
        LDAP_SASL_BIND_IN_PROGRESS = 0x0E,
        /// <summary>
        /// The numbering jumps from 0x0E to 0x10 here, and there are more gaps further down.
        /// Casting a number that falls in a gap, such as 0x0F, gives a value that ToString prints
        /// as the bare number.
        /// </summary>
        LDAP_NO_SUCH_ATTRIBUTE = 0x10,
        LDAP_UNDEFINED_TYPE = 0x11,
        LDAP_INAPPROPRIATE_MATCHING = 0x12,
        LDAP_CONSTRAINT_VIOLATION = 0x13,
        LDAP_TYPE_OR_VALUE_EXISTS = 0x14,
        LDAP_INVALID_SYNTAX = 0x15,
        LDAP_NO_SUCH_OBJECT = 0x20,
        LDAP_ALIAS_PROBLEM = 0x21,
        LDAP_INVALID_DN_SYNTAX = 0x22,
        LDAP_IS_LEAF = 0x23,
        LDAP_ALIAS_DEREF_PROBLEM = 0x24,
        LDAP_INAPPROPRIATE_AUTH = 0x30,
        LDAP_INVALID_CREDENTIALS = 0x31,
        LDAP_INSUFFICIENT_ACCESS = 0x32,
        LDAP_BUSY = 0x33,
        LDAP_UNAVAILABLE = 0x34,
        LDAP_UNWILLING_TO_PERFORM = 0x35,
        LDAP_LOOP_DETECT = 0x36,
        LDAP_NAMING_VIOLATION = 0x40,
        LDAP_OBJECT_CLASS_VIOLATION = 0x41,
        LDAP_NOT_ALLOWED_ON_NONLEAF = 0x42,
        LDAP_NOT_ALLOWED_ON_RDN = 0x43,
        LDAP_ALREADY_EXISTS = 0x44,
        LDAP_NO_OBJECT_CLASS_MODS = 0x45,
        LDAP_RESULTS_TOO_LARGE = 0x46,
        LDAP_AFFECTS_MULTIPLE_DSAS = 0x47,
        LDAP_OTHER = 0x50,
        LDAP_SERVER_DOWN = 0x51,
        LDAP_LOCAL_ERROR = 0x52,
        LDAP_ENCODING_ERROR = 0x53,
        LDAP_DECODING_ERROR = 0x54,
        LDAP_TIMEOUT = 0x55,
        LDAP_AUTH_UNKNOWN = 0x56,
        LDAP_FILTER_ERROR = 0x57,
        LDAP_USER_CANCELLED = 0x58,
        LDAP_PARAM_ERROR = 0x59,
        LDAP_NO_MEMORY = 0x5A,
        LDAP_CONNECT_ERROR = 0x5B,
        LDAP_NOT_SUPPORTED = 0x5C,
        LDAP_CONTROL_NOT_FOUND = 0x5D,
        LDAP_NO_RESULTS_RETURNED = 0x5E,
        LDAP_MORE_RESULTS_TO_RETURN = 0x5F,
        LDAP_CLIENT_LOOP = 0x60,
        LDAP_REFERRAL_LIMIT_EXCEEDED = 0x61,
    }
}

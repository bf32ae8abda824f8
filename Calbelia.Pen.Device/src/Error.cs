/*
 * Turns an Anoto pen error code from LplsLib into user-facing text by looking up a localized
 * string for each known code in the Calbelia.Pen resources. A single static method does all the
 * work. A switch picks the resource key, and one server-error case inserts a caller-supplied
 * number into its text. The enum's zero value yields an empty string, and any other unlisted
 * value, including the internal-error code, falls back to a generic text that includes the code
 * itself. No state is kept between calls.
 */
using System;
using LplsLib;


namespace Calbelia.Pen.Device
{
  /// <summary>
  /// Encapsulates the Anoto error codes and and maps them to their actual description.
  /// </summary>
  public class Error
  {
    /// <summary>
    /// Returns the full description of an Anoto pen error code.
    /// </summary>
    public static string GetDescription(ErrorCodes code, params object[] args)
    {
      // Starts empty rather than null, so the zero-value case, which assigns nothing, returns an
      // empty string that callers can display or test for length without a null check.
      string description = String.Empty;

      // Every case assigns description and breaks, with no fall-through except the internal-error
      // label sharing the default branch. Adding a code therefore means adding one case with its
      // own resource key.
      switch (code)
      {
        // Each key passed to GetString is spelled by hand, and the keys do not follow one pattern
        // derived from the enum names. Check the resource file for the exact key rather than
        // building it from the code's name.
        case ErrorCodes.L_ERROR_ANOTO_BAD_CONFIG:                 description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoBadConfig"); break;
        case ErrorCodes.L_ERROR_ANOTO_DISK_FULL:                  description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoDiskFull"); break;
        case ErrorCodes.L_ERROR_ANOTO_EPLS_MUST_RESET:            description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoEplsMustReset"); break;
        case ErrorCodes.L_ERROR_ANOTO_EPLS_PATTERN_ALREADY_USED:  description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoEplsPatternAlreadyUsed"); break;
        case ErrorCodes.L_ERROR_ANOTO_EPLS_PEN_NOT_ACTIVE:        description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoEplsPenNotActive"); break;
        case ErrorCodes.L_ERROR_ANOTO_EPLS_PROVIDER_ACCESS_DENIED: description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoEplsProviderAccessDenied"); break;
        case ErrorCodes.L_ERROR_ANOTO_GPLS_AUTHENTICATION_FAILED: description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsAuthenticationFailed"); break;
        case ErrorCodes.L_ERROR_ANOTO_GPLS_BUSY:                  description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsBusy"); break;
        case ErrorCodes.L_ERROR_ANOTO_GPLS_ENCRYPTION_FAILED:     description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsEncryptionFailed"); break;
        case ErrorCodes.L_ERROR_ANOTO_GPLS_EPLS_ONLY:             description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsEplsOnly"); break;
        // This key is spelled 'MalFormed', while the internet and service variants below use
        // 'Malformed'. Keep each spelling exactly as written so it still matches its resource
        // entry.
        case ErrorCodes.L_ERROR_ANOTO_GPLS_MAL_FORMED_RESPONSE:   description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsMalFormedResponse"); break;
        case ErrorCodes.L_ERROR_ANOTO_GPLS_PEN_LOCKED_ADMIN:      description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsPenLockedAdmin"); break;
        case ErrorCodes.L_ERROR_ANOTO_GPLS_PEN_LOCKED_USER:       description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsPenLockedUser"); break;
        case ErrorCodes.L_ERROR_ANOTO_GPLS_PEN_UNKNOWN:           description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsPenUnknown"); break;
        // The key is spelled 'InActive', unlike the enum member's INACTIVE.
        case ErrorCodes.L_ERROR_ANOTO_GPLS_SERVICE_INACTIVE:      description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsServiceInActive"); break;
        case ErrorCodes.L_ERROR_ANOTO_GPLS_SERVICE_LOCKED:        description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsServiceLocked"); break;
        case ErrorCodes.L_ERROR_ANOTO_GPLS_SERVICE_NOT_COMPATIBLE: description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsServiceNotCompatible"); break;
        case ErrorCodes.L_ERROR_ANOTO_GPLS_SERVICE_NOT_FOUND:     description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoGplsServiceNotFound"); break;
        case ErrorCodes.L_ERROR_ANOTO_INTERNET_CONNECTION_FAILED:  description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoInternetConnectionFailed"); break;
        case ErrorCodes.L_ERROR_ANOTO_INTERNET_MAL_FORMED_RESPONSE:  description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoInternetMalformedResponse"); break;
        case ErrorCodes.L_ERROR_ANOTO_INTERNET_NAME_NOT_RESOLVED: description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoInternetNameNotResolved"); break;
        case ErrorCodes.L_ERROR_ANOTO_INTERNET_TIMEOUT:           description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoInternetTimeout"); break;
        case ErrorCodes.L_ERROR_ANOTO_INTERNET_UNEXPECTED:        description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoInternetUnexpected"); break;
        case ErrorCodes.L_ERROR_ANOTO_INVALID_ARG:                description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoInvalidArg"); break;
        case ErrorCodes.L_ERROR_ANOTO_NO_NETWORK:                 description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoNoNetwork"); break;
        case ErrorCodes.L_ERROR_ANOTO_NOT_ALLOWED:                description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoNotAllowed"); break;
        case ErrorCodes.L_ERROR_ANOTO_OUT_OF_MEMORY:              description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoOutOfMemory"); break;
        case ErrorCodes.L_ERROR_ANOTO_PEN_ACCESS_NOT_ALLOWED:     description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoPenAccessNotAllowed"); break;
        case ErrorCodes.L_ERROR_ANOTO_PEN_NOT_CONNECTED:          description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoPenNotConnected"); break;
        case ErrorCodes.L_ERROR_ANOTO_PEN_VERSION:                description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoPenVersion"); break;
        case ErrorCodes.L_ERROR_ANOTO_REDIRECTION_NOT_ENABLED:    description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoRedirectionNotEnabled"); break;
        // This is the only case that reads args. The resource text serves as a format string, and
        // args[0] is unboxed to int, so callers must pass the server's numeric code first as a
        // boxed int. With no extra argument the index throws, and a boxed long or other type fails
        // the unboxing cast. For example, GetDescription(L_ERROR_ANOTO_SERVER_ERROR, 500) formats
        // 500 into the text as argument {0}.
        case ErrorCodes.L_ERROR_ANOTO_SERVER_ERROR:               description = String.Format(Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoServerError"), (int)args[0]); break;
        case ErrorCodes.L_ERROR_ANOTO_SERVICE_ABORT:              description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoServiceAbort"); break;
        case ErrorCodes.L_ERROR_ANOTO_SERVICE_ABORT_CLICKED:      description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoServiceAbortClicked"); break;
        case ErrorCodes.L_ERROR_ANOTO_SERVICE_CONNECTION_FAILED:  description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoServiceConnectionFailed"); break;
        case ErrorCodes.L_ERROR_ANOTO_SERVICE_ENCRYPT_FAILED:     description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoServiceEncryptFailed"); break;
        case ErrorCodes.L_ERROR_ANOTO_SERVICE_MAL_FORMED_RESPONSE: description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoServiceMalformedResponse"); break;
        case ErrorCodes.L_ERROR_ANOTO_SERVICE_NAME_NOT_RESOLVED:  description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoServiceNameNotResolved"); break;
        case ErrorCodes.L_ERROR_ANOTO_SERVICE_TIMEOUT:            description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoServiceTimeout"); break;
        case ErrorCodes.L_ERROR_ANOTO_SERVICE_UNEXPECTED:          description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoServiceUnexpected"); break;
        case ErrorCodes.L_ERROR_ANOTO_UNSUPPORT_INSTRUCTION:       description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoUnsupportInstruction"); break;
        case ErrorCodes.L_ERROR_ANOTO_UNSUPPORT_INSTRUCTION_CONFIRM: description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoUnsupportInstructionConfirm"); break;
        case ErrorCodes.L_ERROR_ANOTO_UNSUPPORT_SHOW_TEXT:        description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoUnsupportShowText"); break;

        case ErrorCodes.L_ERROR_ANOTO_SHARE_VIOLATION:            description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoShareViolation"); break;
        case ErrorCodes.L_ERROR_ANOTO_STROKE_STORAGE_VERSION:     description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoStrokeStorageVersion"); break;
        // Here the keys name the outcome differently from the enum: 'Aborted' for DOWNLOAD_ABORT
        // and 'SyncInProgress' for SYNC_BUSY.
        case ErrorCodes.L_ERROR_ANOTO_DOWNLOAD_ABORT:             description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoDownloadAborted"); break;
        case ErrorCodes.L_ERROR_ANOTO_SYNC_BUSY:                  description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoSyncInProgress"); break;

        case ErrorCodes.L_ERROR_ANOTO_TEMPLATE_SP_FILE_NOT_FOUND: description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoTemplateSPFileNotFound"); break;
        case ErrorCodes.L_ERROR_ANOTO_TEMPLATE_SP_FORMAT:         description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoTemplateSPFormat"); break;
        case ErrorCodes.L_ERROR_ANOTO_TEMPLATE_SP_UNKNOWN:        description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoTemplateSPUnknown"); break;
        case ErrorCodes.L_ERROR_ANOTO_TEMPLATE_SP_VERSION:        description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoTemplateSPVersion"); break;

        // The generic unexpected error has its own fixed text, which is distinct from the fallback
        // below that also shows the code.
        case ErrorCodes.L_ERROR_ANOTO_UNEXPECTED:                 description = Calbelia.Pen.Resources.Manager.GetString("ErrorAnotoUnexpected"); break;

        // No error: no description.
        case default(ErrorCodes): break;

        // The internal-error code has no text of its own and shares the default branch. It
        // therefore gets the same generic message as any value not listed above.
        case ErrorCodes.L_ERROR_ANOTO_INTERNAL_ERRROR:
        // String.Format renders the enum with its default format. A defined member appears by its
        // name, while a value with no member, such as an integer cast to ErrorCodes that the enum
        // lacks, appears as that integer. A code added to LplsLib but not to this switch lands
        // here with a readable message rather than failing.
        default: description = String.Format(Calbelia.Pen.Resources.Manager.GetString("ErrorAnotointernalCOMError"), code); break;
      }

      // The result is the looked-up or formatted text, or the initial empty string when the code
      // is the zero value.
      return description;
    }
  }
}

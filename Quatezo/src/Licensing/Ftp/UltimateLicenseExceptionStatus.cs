/*
 * Names the reasons a license key check can fail.
 */
namespace Quatezo.Licensing.Ftp
{
	public enum UltimateLicenseExceptionStatus
	{
		UnableToValidate,
		KeyNotSigned,
		InvalidKey,
		UnableToRead,
		InvalidDate,
		LicenseExpired,
	}
}

namespace Quatezo.Net
{
	/// <summary>
	/// Defines an enumeration for File OS.
	/// </summary>
	public enum FtpFileOs
	{
		/// <summary>
		/// Unknown.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Unix.
		/// </summary>
		Unix = 1,
		/// <summary>
		/// Dos.
		/// </summary>
		Dos = 2,
		/// <summary>
		/// EpLf.
		/// </summary>
		EpLf = 3,
		/// <summary>
		/// Vms.
		/// </summary>
		Vms = 4,
		/// <summary>
		/// VmsError.
		/// </summary>
		VmsError = 5,
		/// <summary>
		/// Custom.
		/// </summary>
		Custom = 6,
		/// <summary>
		/// Mlsd.
		/// </summary>
		Mlsd = 7,
		/// <summary>
		/// Ibm4690.
		/// </summary>
		Ibm4690 = 8,
		/// <summary>
		/// Has no explicit summary, unlike the other members; its value is fixed at 9, one past
		/// Ibm4690.
		/// </summary>
		Zos = 9
	}
}

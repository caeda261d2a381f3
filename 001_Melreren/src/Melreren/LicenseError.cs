namespace Melreren { 

    /// <summary>
    /// This enum contains what possible outcomes of license verification
    /// may look like.
    /// </summary>
    public enum LicenseError
    {
	/// <summary>
	/// Initialization of library was unsuccessful.
	/// </summary>
	INIT_FAILED = 1,

	/// <summary>
	/// The app name was not valid.
	/// </summary>
	INVALID_APP = 0x40,

	/// <summary>
	/// The product was not valid.
	/// </summary>
	INVALID_PRODUCT = 0xb0,

	/// <summary>
	/// No memory available for license verification.
	/// </summary>
	MEMORY_ERROR = 0xd0,

	/// <summary>
	/// The license product version was not valid.
	/// </summary>
	INVALID_PRODUCT_VERSION = 0xc0,

	/// <summary>
	/// License not granted, not authorized.
	/// </summary>
	NOT_AUTHORIZED = 0xe0,

	/// <summary>
	/// License expired.
	/// </summary>
	LICENSE_SPECIFIC_ERROR = 0x1000,

	/// <summary>
	/// Invalid system clock.
	/// </summary>
	INVALID_SYSTEM_CLOCK = 0x20,
    }
}

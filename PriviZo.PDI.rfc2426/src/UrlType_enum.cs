/*
 * Enumerates URL kinds as powers-of-two values, defaulting to NotSpecified.
 */
using PriviZo.PDI.rfc2426;

namespace PriviZo.PDI.rfc2426
{
	/// <summary>
	/// DEFAULT equals NotSpecified, so both names share the value zero.
	/// </summary>
	public enum UrlType_enum
	{ NotSpecified = 0, Preferred = 1, Work = 2, Home = 4, Other = 8, Custom = 16, DEFAULT = NotSpecified };
}

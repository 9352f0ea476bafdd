namespace Org.BouncyCastle.Asn1
{
	/**
	 * basic interface for Der string objects.
	 */
	public interface IAsn1String
	{
		/// <summary>
		/// Returns the text of the string value.
		/// </summary>
		string GetString();
	}
}

namespace GiftClient
{
	/// <summary>
	/// misc_config.vip_config: whether the membership window shows its slogan.
	/// </summary>
	public class LetMeConfigVIPConfig
	{
		public bool m_windows_slogan;
	}
}

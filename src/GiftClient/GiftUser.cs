/*
 * User record that is saved as JSON in PlayerPrefs and also arrives as JSON in native messages.
 */
namespace GiftClient
{
	public class GiftUser
	{
		public string user_id;
		public string name;
		public string user_name;
		public int coins;
		public string country_code;
		public string email;
		public string device_token;
		public string ut;
		public int first_signup_user;
	}
}

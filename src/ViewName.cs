/// <summary>
/// Names of the views that are opened by enum, each the name of its prefab.
/// </summary>
public enum ViewName
{
	MembershipSuccessView,
	MembershipView_Week,
}

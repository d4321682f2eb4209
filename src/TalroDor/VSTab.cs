/*
 * Two tabs, Welcome and ShareSettings, in namespace TalroDor.
 */
namespace TalroDor{
	public enum VSTab {
		Welcome,
		ShareSettings
	}
}

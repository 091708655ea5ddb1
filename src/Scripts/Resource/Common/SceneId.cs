/*
 * Numbers scenes explicitly from 1 to 3, leaving zero unassigned.
 */
namespace com.bribevex.Common
{
	public enum SceneId
	{
        SceneLoader = 1,
        Login = 2,
        Hall = 3,
    }
}

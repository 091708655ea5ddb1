/*
 * Unity component that creates its ActivityContext in Awake, passing itself as the view.
 */
namespace com.bribevex.Context.Game.Activity
{
    public class ActivityRoot : ContextRoot<ActivityRoot, ActivityContext>
    {
        //引擎方法
        private void Awake()
        {
            Context = new ActivityContext(this);
        }
    }
}

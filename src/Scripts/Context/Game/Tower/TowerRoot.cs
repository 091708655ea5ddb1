/*
 * Unity entry object that creates the tower context in Awake and passes itself as the view.
 */
using UnityEngine;

namespace com.bribevex.Context.Game.Tower
{
    public class TowerRoot : ContextRoot<TowerRoot, TowerContext>
    {
        private void Awake()
        {
            Context = new TowerContext(this);
        }
    }
}

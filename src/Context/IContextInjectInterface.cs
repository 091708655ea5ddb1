/*
 * An assembly-internal interface with one settable Unity GameObject property, ContextView.
 */
using UnityEngine;

namespace com.bribevex.Context
{
    internal interface IContextInjectInterface
    {
        GameObject ContextView { get; set; }
    }
}

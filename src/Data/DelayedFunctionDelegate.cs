/*
 * Callback type with optional EventArgs, accepted by changeScene as its optional function.
 */
using System;

namespace Data
{
    public delegate void DelayedFunctionDelegate(EventArgs arguments = null);
}

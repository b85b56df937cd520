/*
 * Defines the game's four screens and a contract for switching screens with an optional callback
 * and arguments.
 */
using System;

namespace Control
{
    public enum Screens
    {
        MAIN,
        SETTINGS,
        TABLE_SELECTION,
        INGAME
    }

    public interface IChangeSceneInterface
    {
        void changeScene(Screens scene, Data.DelayedFunctionDelegate func = null, EventArgs args = null);
    }
}

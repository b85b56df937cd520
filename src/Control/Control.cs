using UnityEngine;

namespace Control{
	public enum Screens{
		MAIN,TABLE_SELECTION,INGAME,SETTINGS
	}

	public interface IChangeSceneInterface{
		void changeScene(Control.Screens scene,Data.DelayedFunctionDelegate func = null, System.EventArgs args = null);
	}
}

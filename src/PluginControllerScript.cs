using UnityEngine;

/// <summary>
/// Share button on the game-over screen: hands a text with the run's distance to the phone's share
/// sheet through OSHookBridge.
/// </summary>
public class PluginControllerScript : MonoBehaviour {

	public void Share () {
		OSHookBridge.shareIntent (string.Format ("I ran {0:0}M from the cop!", GetComponent<menuGUI> ().HEROsc.metres));
	}
}

/*
 * Holds the reference resolution that viewport scaling compares against, as a singleton. Awake
 * registers the scene instance, and Instance creates a persistent object with default values if
 * none exists yet.
 */
using UnityEngine;


public class ResizingDefaultSizes : MonoBehaviour
{
	public float DefaultResolutionWidth = 735;
	public float DefaultResolutionHeight = 550;
    
    private static ResizingDefaultSizes instance = null;

    private void Awake()
    {
        instance = this;
    }
	
	public static ResizingDefaultSizes Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject();
                instance = go.AddComponent<ResizingDefaultSizes>();
                go.name = "ResizingDefaultSizes";

                // make the object persist until the entire game closes
                DontDestroyOnLoad(go);
            }
            return instance;
        }
    }
}

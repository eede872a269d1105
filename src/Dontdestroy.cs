/*
 * Keeps the attached game object alive across scene loads, marking it in Awake.
 */
using UnityEngine;

public class Dontdestroy : MonoBehaviour
{
	private void Awake()
	{
        DontDestroyOnLoad(transform.gameObject);
	}
}	

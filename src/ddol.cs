/*
 * Keeps the given object in a static field and marks it to survive scene loads.
 */
using UnityEngine;

public class ddol : MonoBehaviour {
    public static GameObject dontDestroyObjects;
    public static void nesneleriSakla(GameObject saklanacak) {
        dontDestroyObjects = saklanacak;
        DontDestroyOnLoad(dontDestroyObjects);
    }
}

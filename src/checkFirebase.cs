/*
 * Asks Firebase to check and fix its dependencies once at start and logs whether they are
 * available.
 */
using Firebase;
using UnityEngine;

public class checkFirebase : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // ContinueWith without a scheduler runs the callback on a thread-pool thread, and
        // task.Result rethrows if the check task itself failed.
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            var dependencyStatus = task.Result;
            if (dependencyStatus == DependencyStatus.Available)
            {
                Debug.Log("Firebase Ready");
            }
            else
            {
                Debug.LogError(string.Format("Could not resolve all Firebase dependencies: {0}", dependencyStatus));
            }
        });


    }
}

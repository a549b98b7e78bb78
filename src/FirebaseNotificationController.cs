/*
 * Subscribes to Firebase Messaging's token and message events when the component starts and
 * unsubscribes on destroy, so both handlers only log while this object exists.
 */
using UnityEngine;
using Firebase;
using Firebase.Messaging;

public class FirebaseNotificationController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        FirebaseMessaging.TokenReceived += OnTokenReceived;
        FirebaseMessaging.MessageReceived += OnMessageReceived;

    }

    void OnDestroy()
    {
        // Removing the handlers keeps the static events from calling into a destroyed component.
        FirebaseMessaging.TokenReceived -= OnTokenReceived;
        FirebaseMessaging.MessageReceived -= OnMessageReceived;
    }

    public void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
        // The token is only logged here, not stored.
        Debug.Log("Received Registration Token : " + token.Token);
    }

    public void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
        Debug.Log("Received a new message from : " + e.Message.From);
    }

}

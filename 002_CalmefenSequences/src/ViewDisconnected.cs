using UnityEngine;

using tkd.net2;

public class ViewDisconnected : View
{
    public enum ConnectionState
    {
        /// <summary>
        /// Connection has been lost after the player was connected - server has gone away invariably, or it crashed.
        /// </summary>
        ConnectionLost,

        /// <summary>
        /// Connection to the server failed when attempting an initial connection.
        /// </summary>
        ConnectingFailed,

        /// <summary>
        /// Handshake failed when trying to connect to the server
        /// </summary>
        HandshakeFailed,

        /// <summary>
        /// Failed to start, something has crashed. Hopefully your log will explain further.
        /// </summary>
        StartFailed
    }

    tk2dTextMesh textMessage;

    public Button buttonOK { get; private set; }
    
    protected override void OnValidateGUIElement(Hello.Validation.ValidationResultHandler pResultHandler)
    {
        buttonOK = GetElement<Button>("*/ButtonOK");
        textMessage = GetElement<tk2dTextMesh>("*/AnchorUpperCenter/Text");
    }
		
	protected override void OnViewEnabled()
	{
	}
	
	protected override void OnViewDisabled()
	{
	}

    /// <summary>
    /// Only the failure states listed below change the message; any other status leaves the view as
    /// it is and returns it unchanged.
    /// </summary>
    public ViewDisconnected SetState(NetGameStatus state)
    {
        switch (state)
        {
            case NetGameStatus.Failed:                  return SetState(ConnectionState.ConnectingFailed);
            case NetGameStatus.FailedHandshake:         return SetState(ConnectionState.HandshakeFailed);
            case NetGameStatus.Startup_NetworkFailed:   return SetState(ConnectionState.StartFailed);

            default:
                return this;
        }
    }

    public ViewDisconnected SetState(ConnectionState state)
    {
        switch (state)
        {
            case ConnectionState.ConnectionLost:
                // A lost connection shows a waiting message with a quit button, while all three
                // failures share one generic message with an OK button.
                textMessage.text = Globalizer.GetLocalizedPhrase("waitingforconnection");
                SetOkText("waitingforconnection.quit");
                break;

            case ConnectionState.ConnectingFailed:
            case ConnectionState.HandshakeFailed:
            case ConnectionState.StartFailed:
                textMessage.text = Globalizer.GetLocalizedPhrase("connection.failed");
                SetOkText("ok");
                break;

            default:
                // Fallback for any added enum value that has no localized text: its raw name is
                // shown.
                textMessage.text = state.ToString();
                SetOkText("ok");
                break;
        }
        return this;
    }

    private void SetOkText(string stringId)
    {
        // The label is assumed to be the first text mesh under the button; if there is none, the
        // button keeps its old text.
        tk2dTextMesh[] textMeshes = buttonOK.GetComponentsInChildren<tk2dTextMesh>();
        if (textMeshes == null || textMeshes.Length == 0) return;
        tk2dTextMesh textMesh = textMeshes[0];
        if (textMesh == null) return;
        textMesh.text = Globalizer.GetLocalizedPhrase(stringId);
    }

}

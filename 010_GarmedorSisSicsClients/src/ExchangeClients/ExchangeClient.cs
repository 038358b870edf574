using Garmedor.Serialization;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Serialization;
using Garmedor.Sis.Sics.Interfaces.TransferProtocol;
using System;
using System.Threading;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients
{
    /// <summary>
    /// Basisklasse für Exchangeclients
    /// </summary>
    public abstract class ExchangeClient : IDisposable
    {

        #region "Properties"

        /// <summary>
        /// Informiert darüber ob der aktuelle Client verbunden ist.
        /// </summary>
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Informiert darüber ob zwischen Client und Server das Nachrichtenprotokoll verschlüsselt ist.
        /// </summary>
        protected internal bool Encrypted { get; private set; }

        /// <summary>
        /// Informiert darüber ob zwischen Client und Server das Nachrichtenprotokoll komprimiert ist.
        /// </summary>
        protected internal bool Compressed { get; private set; }

        /// <summary>
        /// Liefert SessionId der aktuellen SICS-Transferverbindung (Anmeldung am Exchange-Server)
        /// </summary>
        protected internal Guid SessionID { get; protected set; }

        /// <summary>
        /// Liefert Transferschlüssel der aktuellen SICS-Transferverbindung (Anmeldung am Exchange-Server)
        /// </summary>
        protected internal Guid SessionKV { get; protected set; }

        /// <summary>
        /// Liefert Transfervektor der aktuellen SICS-Transferverbindung (Anmeldung am Exchange-Server)
        /// </summary>
        protected internal Guid SessionIV { get; protected set; }

        /// <summary>
        /// Liefert RemoteId des Exchange-Servers mit dem aktuellen Client verbunden ist.
        /// </summary>
        protected internal Guid Remote_Node_Id { get; protected set; }

        /// <summary>
        /// Liefert RemoteName des Exchange-Servers mit dem aktuellen Client verbunden ist.
        /// </summary>
        public string Remote_Node_Name { get; protected set; }

        /// <summary>
        /// Informiert über den verwendeten SICS-Service-Endpoint
        /// </summary>
        public string Endpoint { get; private set; }

        /// <summary>
        /// Informiert über den Servernamen des SICS-Service-Endpoint
        /// </summary>
        protected string ServerName { get; private set; }

        /// <summary>
        /// Informiert über den Serverport des SICS-Service-Endpoint
        /// </summary>
        protected int ServerPort { get; private set; }
        #endregion

        #region "Ereignisse"

        /// <summary>
        /// Tritt ein, wenn eine Nachricht empfangen wurde
        /// </summary>
        public event Action<ISicsMessage> OnMessage;

        /// <summary>
        /// Tritt ein, wenn Client-Verbindung unterbrochen wird
        /// </summary>
        public event Action ConnectionClosed;
        #endregion

        #region "Konstructor/Destructor"

        protected ExchangeClient(string endpoint, bool encrypted, bool compressed)
        {
            // prüfen
            if (string.IsNullOrEmpty(endpoint))
            {
                throw new ArgumentNullException(nameof(endpoint));
            }

            // Endpunkt-Informationen extrahieren
            Endpoint = endpoint;
            // UriBuilder falls back to http when the string has no scheme. Malformed input throws
            // UriFormatException, so a bad endpoint fails here in the constructor rather than on
            // the first send.
            var uri = new UriBuilder(endpoint);

            ServerName = uri.Host;
            ServerPort = uri.Port;

            // Leistungsparameter setzen
            Encrypted = encrypted;
            Compressed = compressed;
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~ExchangeClient()
        {
            // Passes false because other managed objects may already be finalized by now.
            // Overrides must only release unmanaged state on this path.
            Dispose(false);
        }

        /// <summary>
        /// Wird aufgerufen, um alle verwendeten Ressourcen explizit frei zu geben.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Placed after Dispose(true) so the finalizer does not run a second cleanup once
            // disposal has succeeded.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Wird intern aufgerufen, um alle verwendeten Ressourcen explizit frei zu geben.
        /// </summary>
        /// <param name="disposing">Frei gegebenende Ressourcen</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        internal abstract string CallbackTargetType
        {
            get;
        }

        /// <summary>
        /// Does nothing by default. Subclasses add their own callback parameters here.
        /// </summary>
        internal virtual void AddCustomCallbackTargetParameters(Parameters<string> parameters)
        {
        }
        #endregion

        #region "Kernfunktionalität"

        protected void RaiseOnMessage(ISicsMessage input)
        {
            // Handlers run on the caller's thread, before HandleOutput returns. An exception
            // thrown by a handler comes out of SendAndReceiveSicsMessage.
            this.OnMessage?.Invoke(input);
        }

        /// <summary>
        /// Wird aufgerufen, wenn die Clientverbindung eröffnet wurde
        /// </summary>
        protected void OnConnectionOpened()
        {
            // Status auf verbunden setzen
            IsConnected = true;
        }

        /// <summary>
        /// Wird aufgerufen, wenn die Clientverbindung geschlossen wurde
        /// </summary>
        protected void OnConnectionClosed()
        {
            // Status auf trennen setzen
            IsConnected = false;

            // Ereignis auslösen
            ConnectionClosed?.Invoke();
        }

        // Ausgangsnachricht verarbeiten
        protected ISicsMessage HandleOutput(ISicsMessage msg, SicsTunnelProtocol output)
        {
            // Okay, fertig
            if (output == null)
            {
                // A missing reply returns null without raising OnMessage.
                return null;
            }

            ISicsMessage inputMessage;

            // This checks the reply's own flags, not this client's Encrypted or Compressed. An
            // encrypted reply is read with the request's KV and IV, so msg must be the message
            // that was sent.
            if (output.Encrypted)
            {
                // Serverantwort erzeugen (verschlüsselt)
                inputMessage = output.GetTransfer(output.Compressed, msg.KV, msg.IV);
            }
            else
            {
                // Serverantwort erzeugen (unverschlüsselt)
                inputMessage = output.GetTransfer(output.Compressed, default, default);
            }

            // Ereignis auslösen
            RaiseOnMessage(inputMessage);

            // Nachricht auswerten
            return inputMessage;
        }

        // Eingangsnachricht verarbeiten
        protected SicsTunnelProtocol HandleInput(ISicsMessage msg)
        {
            // Transferprotokoll erzeugen
            var input = new SicsTunnelProtocol(msg);

            // The flag set when the protocol was built from msg chooses the branch. Compression
            // comes from msg.Compressed, not from the client's Compressed property.
            if (input.Encrypted)
            {
                // Verschlüsselter-Inhalt befüllen
                input.SetTransfer(msg, msg.Compressed, msg.KV, msg.IV);
            }
            else
            {
                // Transferprotokoll befüllen
                input.SetTransfer(msg, msg.Compressed, default, default);
            }

            // Transferprotokoll zurück liefern
            return input;
        }

        #endregion

        #region "SICS-Einstiegspunkte"

        /// <summary>
        /// Öffnet den Client und registriert sich am gewählten SICS-Server.
        /// </summary>       
        /// <param name="credentials">Anmeldeinformationen für den SICS-Server.</param>
        /// <param name="cancellationToken">Optionales Token zum Abbrechen des Vorgangs.</param>
        /// <returns>OpenClientResult-Status. Liefert Informationen über das Öffnen des Clients und den Server.</returns>
        public OpenClientResult Open(ICredentials credentials, CancellationToken cancellationToken = new CancellationToken())
        {
            // The base OpenClient returns an empty result and never calls OnConnectionOpened, so
            // IsConnected stays false unless a subclass sets it.
            return OpenClient(credentials, cancellationToken);
        }

        /// <summary>
        /// Trennt die Verbindung  zum SICS-Server und schließt den Client.
        /// </summary>
        public void Close()
        {
            CloseClient();
        }

        /// <summary>
        /// Öffnet den Client und registriert sich am gewählten SICS-Server.
        /// </summary>
        /// <param name="credentials">Anmeldeinformationen für den SICS-Server.</param>
        /// <param name="cancellationToken">Optionales Token zum Abbrechen des Vorgangs.</param>
        /// <returns>OpenClientResult-Status. Liefert Informationen über das Öffnen des Clients und den Server.</returns>
        protected virtual OpenClientResult OpenClient(ICredentials credentials, CancellationToken cancellationToken = new CancellationToken()) => new OpenClientResult();

        /// <summary>
        /// Only resets IsConnected and raises ConnectionClosed here. A subclass that overrides this
        /// must call OnConnectionClosed itself.
        /// </summary>
        protected virtual void CloseClient()
        {
            OnConnectionClosed();
        }

        #endregion

        #region "Native SICS-Kernmethoden"

        /// <summary>
        /// Only sends. No reply is read and OnMessage is not raised.
        /// </summary>
        public virtual void SendSicsMessage(ISicsMessage msg)
        {
            // Message konvertieren
            var input = HandleInput(msg);

            // Client-Synchron
            SendBytes(input.SerializeObject());
        }

        /// <summary>
        /// The reply bytes must deserialize to a SicsTunnelProtocol. Otherwise the null result
        /// passes through HandleOutput as a null return.
        /// </summary>
        public virtual ISicsMessage SendAndReceiveSicsMessage(ISicsMessage msg)
        {
            // Message konvertieren
            var input = HandleInput(msg);

            // Client-Synchron
            var output = SendAndReceiveBytes(input.SerializeObject()).DeserializeObjectAsType<SicsTunnelProtocol>();

            // Antwort verarbeiten
            return HandleOutput(msg, output);
        }

        #endregion

        #region "Abstrakte-SICS-Client-Methoden"

        protected abstract void SendBytes(byte[] bytes);

        /// <summary>
        /// Must block until the reply arrives and return its bytes. SendAndReceiveSicsMessage
        /// deserializes them directly.
        /// </summary>
        protected abstract byte[] SendAndReceiveBytes(byte[] bytes);
        #endregion

        #region "Krytographie"

        public abstract ISicsMessage GetEncryptedSession(ISicsMessage msg);

        #endregion

    }
}

/*
 * Runs a blocking FTP client session over a raw IPv4 TCP control socket. Connect resolves the host
 * or the proxy and checks for the 220 greeting, and Login authenticates, sets stream mode and
 * records the SYST answer. Every command passes through sendCommand, which writes one
 * CRLF-terminated line in code page 1252. Each reply passes through readReply, which fills
 * _message and derives _replyValue, _LastLine and _LastAnswer, and most command methods decide
 * their result from _replyValue alone. Listing, upload and download open a second data socket to
 * the address that PASV returns. The reply fields are shared by all calls, so calls on one
 * instance must not overlap.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Forms;

namespace µLeechDotNet
{
   
    /// <summary>
    /// The public fields are read when a call runs. Host, Port and the proxy fields are read by
    /// Connect, User, Password and ProxyMode by Login, and WaitingTime by each directory listing,
    /// so they must be set before those calls.
    /// </summary>
    class ClassFTP
    {
        /// Description : Berichttype von Antworten (erste Stelle)
        //
        // x0 = Syntax Fehler
        // x1 = Positiv, momentaner Status der Operation
        // x2 = Positiv, abgeschlossen
        // x3 = Positiv, Zwischenantwort
        // x4 = Negativ, momentane Bedingung
        // x5 = Negativ, permanente Bedingung
        // x6 = Access blockiert
        // x8 = Nicht im IETF-Standard enthalten

        /// Description : Kategoriecode von Antworten (zweite Stelle)
        //
        // 0 = Syntax
        // 1 = Information
        // 2 = Verbindung
        // 3 = Authentication/Konto
        // 4 = Nicht benutzt
        // 5 = Dateisystemstatus

        /// Standardantwort Codes:
        ///
        /// 120 = Dienst in nnn Minuten bereit
        /// 125 = Datenverbindung bereits offen; Übertragung beginnt
        /// 150 = Dateistatus okay; öffne Datenverbindung.
        ///
        /// 200 = Command okay.
        /// 202 = Befehl nicht implementiert, überflüssiger Befehl dieses Device
        /// 211 = Systemstatus, oder Systemhilfevermerk 
        /// 212 = Verzeichnisstatus.
        /// 213 = Dateistatus.
        /// 214 = Hilfevermerk.
        /// 215 = NAME name-der-zusammenstellung   (von SYST)
        ///
        /// 220 = Dienst ist bereit für neuen Anwender
        /// 221 = Dienst schließt die Steuerverbindung.
        /// 226 = Schließt die Datenverbindung.
        /// 227 = Passiver gehender           (h1,h2,h3,h4,p1,p2).
        ///
        /// 230 = Benutzer eingeloggt, fortschreiten.
        /// 250 = Angeforderte Dateiaktion OK, fortschreiten.
        /// 257 = "PATHNAME" erzeugt.
        ///
        /// 331 = Benutzername o.k., Paßwort benötigt
        /// 332 = Erfordert eine Paßwort; Ankunft für den NTBA (SMTP- Dokument [18]).

        /// 350 = Erforderte Datei ergreifen weitere Information.
        ///
        /// 421 = Dienst nicht verfügbar, schließen Sie die Steuerverbindung. Dieser kann eine Entgegnung auf beliebigen Befehl sein, falls der Dienst weiß, daß er schließen muß.
        /// 425 = Kann  keine Datenverbindung öffnen
        /// 426 = Verbindung geschlossen; Übertragung hat angehalten
        /// 450 = Erforderte Datei nicht ergriffen File nicht verfügbar, (e.g., Datei von anderem Prozeß benutzt).
        /// 451 = Feststellung der örtlichen Fehler
        /// 452 = Nicht genügend Speicherplatz im System. 
        ///
        /// 500 = Syntaxfehler, Befehl unerkennbar. Dieser kann ein Fehler im Befehl beinhalten oder ein Befehl kann überflüssig diesem Device sein.
        /// 501 = Syntaxfehler in Parameter oder Argument.
        /// 502 = Befehl Device überflüssig.
        /// 503 = Befehlssequenz falsch.
        /// 504 = Befehl Parameter nicht überflüssig
        ///
        /// 530 = Nicht anmelden.
        /// 532 = Mußdatei für das Speichern von Dateien.
        /// 550 = Erforderte Aktion nicht ausgeführt. File nicht verfügbar (z.b. Datei nicht gefunden, Keine Zugang).
        /// 551 = Befehl Aktion abgebrochen: Seitentyp unbekannt
        /// 552 = Erforderte Datei Aktion abgebrochen: Lokalisieren Sie die Zuteilung der Dateiüberschreitung.
        /// 553 = Erforderte Aktion nicht entnommen. Name zulässt nicht. 

        #region Variable

        public string User = "anonymous";
        /// <summary>
        /// Sent with PASS after a 331 reply to USER. The client log shows the line as "PASS ****"
        /// instead of the real value.
        /// </summary>
        public string Password = "anonymous@ftp.example";

        /// <summary>
        /// Resolved by DNS in Connect only when UseProxy is false. With a proxy, Host and Port are
        /// instead written into the proxy login commands built by ProxyAuthentification.
        /// </summary>
        public string Host = "";
        public int Port = 21;
        /// <summary>
        /// Passed unchanged to ClassFTPFileAndDirectory.Connect each time a listing is read. Its
        /// unit is decided by that method.
        /// </summary>
        public int WaitingTime = 300;
        public string ProxyUser = "";
        public string ProxyPassword = "";
        public string ProxyHost = "";
        /// <summary>
        /// Takes the place of Port as the control connection's remote port when UseProxy is true.
        /// </summary>
        public int ProxyPort = 21;

        public bool UseProxy = false;
        /// <summary>
        /// Chooses which command sequence ProxyAuthentification sends, from 1 to 8. Any other value
        /// makes proxy authentication fail, so Login returns PROXY_FAILED.
        /// </summary>
        public int ProxyMode = 0;

        /// <summary>
        /// Every callback is optional and is checked for null before it is called. The log
        /// callbacks receive each line with surrounding white space trimmed.
        /// </summary>
        public LogClient OnLogClient = null;
        public LogClient OnLogServer = null;
        /// <summary>
        /// Raised when a send or receive on the control socket throws, and when a data block fails
        /// to send in SendFile.
        /// </summary>
        public ConnectionLoose OnConnectionLoose = null;
        /// <summary>
        /// Called by RemoveCurrentDirectory with each file or folder name it tried to delete,
        /// whether or not the delete succeeded.
        /// </summary>
        public DeleteFileOrDirectory OnDeleteFileOrDirectory = null;
        /// <summary>
        /// Used for both uploads and downloads. It receives this instance, the caller's MyObject
        /// passed through unchanged, and an integer percentage.
        /// </summary>
        public DownloadProgress OnProgressChange = null;

        public delegate void LogClient(String Line);
        public delegate void LogServer(String Line);
        public delegate void ConnectionLoose();
        public delegate void DeleteFileOrDirectory(String FileName);
        public delegate void DownloadProgress(object sender, object MyObject, Int32 Pourcentage);
        /// <summary>
        /// The control connection. Each Connect call replaces it with a new IPv4 TCP socket.
        /// </summary>
        private Socket _ClientSocket=null;

        /// <summary>
        /// Holds the non-blank lines of the most recent reply. readReply(true) clears it before
        /// reading, while GetReplyValue parses it again without reading.
        /// </summary>
        private List<String> _message = new List<String>();
        private String _CurrentDirectory="/";
        /// <summary>
        /// Text after the three-digit code and its separator. For example, "257 \"/pub\" created"
        /// gives "\"/pub\" created".
        /// </summary>
        private String _LastAnswer; // Message
        /// <summary>
        /// Set to -1 before each parse. It becomes 0 when the last line's first three characters
        /// are not a number.
        /// </summary>
        private int _replyValue; // Code Réponse
        private String _LastLine;
        private bool _isConnected=false;
        /// <summary>
        /// Set only by a successful Login. Logout refuses to send QUIT while it is false.
        /// </summary>
        private bool _isLogin=false;
        /// <summary>
        /// Set while SendFile or GetFile runs and cleared just before each of them returns.
        /// </summary>
        private bool _TransfertInProgress=false;
        /// <summary>
        /// Replaced by the SYST answer after login. SizeOfFile looks for "unix" in this text, in
        /// any case, to choose between case-sensitive and case-insensitive name matching.
        /// </summary>
        private String _Serveur = "unix type:l8";

        /// <summary>
        /// Size of the receive buffer for control replies and of each data block that is sent or
        /// received.
        /// </summary>
        private const int BLOCK_SIZE = 512;
        
        /// <summary>
        /// Code page 1252 maps every byte to exactly one char, so a 512-byte block boundary never
        /// splits a character when replies or text files are decoded.
        /// </summary>
        private Encoding WindowsEncoding = Encoding.GetEncoding(1252);

        /// <summary>
        /// Each transfer resets this flag to false when it starts. Setting it to true from another
        /// thread stops the transfer loop after the current block and sets the Canceled out
        /// parameter to true.
        /// </summary>
        public bool CancelTransfert=false;
        #endregion

        #region Code Retour Constante
        /// <summary>
        /// Connect, Login, Logout and MakeDirectory return these values: 0 for success and a
        /// negative value for each failure.
        /// </summary>
        public static int OPERATION_SUCCESSFULL = 0;
        public static int CONNECT_FAILED = -1;
        public static int CONNECT_INVALID_PORT = -2;
        public static int CONNECT_REFUSED = -3;
        public static int NOT_CONNECTED = -4;
        public static int LOGIN_FAILED = -5;
        public static int NOT_LOGIN = -6;
        public static int PASSIVE_MODE_FAILED = -7;
        public static int MODE_STREAM_NOT_MANAGED = -8;
        public static int PROXY_FAILED = -9;
        public static int MAKE_DIRECTORY_FAILED = -10;
        public static int MAKE_DIRECTORY_ALREADY_EXISTS = -11;

#endregion
        
        #region Proprieté
        /// Description : Retourne le répertoire courant. /
        public String CurrentDirectory
        {
            get { return _CurrentDirectory; }
        }

        /// Description : Retourne si la Connection au serveur est ensure ... /
        public bool isConnected
        {
            get { return _isConnected;}
        }

        /// Description : Retourne le dernier message reçu /
        public String LastAnswer
        {
            get { return _LastAnswer; }
        }

        /// Description : Retourne si une opération de transfert est en code. /
        public bool TransfertInProgress
        {
            get {return _TransfertInProgress;}
        }

        /// Description : Retourne le système du serveur. /
        public String Serveur
        {
            get { return _Serveur; }
        }
#endregion


        /// Description : Connecte le client au serveur FTP /
        public int Connect()
        {
            // Starts as CONNECT_FAILED, so a DNS failure, an empty address list or a refused
            // socket connect all return -1.
            int result = CONNECT_FAILED; //Code retour exemple

            IPAddress ip;
            IPHostEntry hostEntry = null;
            // The socket is IPv4 only, which is why an IPv4 address is preferred when the host
            // name is resolved.
            _ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            
            // Récupère l'adresse IP correspondante
            if (UseProxy)
            {
                try
                {
                    // A DNS exception is swallowed and hostEntry stays null, which leads straight
                    // to the CONNECT_FAILED return.
                    hostEntry = Dns.GetHostEntry(ProxyHost);
                }
                catch { }
            }
            else
            {
                try
                {
                    hostEntry = Dns.GetHostEntry(Host);
                }
                catch{}
            }

            if (hostEntry != null)
            {
                
                if (hostEntry.AddressList.Length > 0)
                {
                    // The socket is IPv4, so the first IPv4 address is taken.
                    ip = Array.Find(hostEntry.AddressList, a => a.AddressFamily == AddressFamily.InterNetwork) ?? hostEntry.AddressList[0];
                    IPEndPoint ipEnd;
                    try
                    {
                        // IPEndPoint throws for a port outside 0 to 65535, so a Port of 70000, for
                        // example, ends in CONNECT_INVALID_PORT.
                        ipEnd = new IPEndPoint(ip, UseProxy ? ProxyPort : Port);
                        try
                        {
                            // A failed Connect throws into the empty inner catch, so the result
                            // stays CONNECT_FAILED and _isConnected stays false.
                            _ClientSocket.Connect(ipEnd);
                            _isConnected = true;
                            // The first reply is the server greeting. A 421 greeting, for example,
                            // gives CONNECT_REFUSED while _isConnected stays true.
                            readReply();

                            // _replyValue keeps this greeting code, and Login checks it. No other
                            // command may be sent between Connect and Login.
                            if (_replyValue == 220)
                            {
                                result = OPERATION_SUCCESSFULL;
                            }
                            else
                            {
                                result = CONNECT_REFUSED;
                            }
                        }
                        catch { }
                    }
                    catch
                    {
                        result = CONNECT_INVALID_PORT;
                    }
                }
            }
            return result;

        }

    
        #region Messages
        /// Description : Ferme la Connection au serveur FTP /
        public void Disconnect()
        {
            // Closes the control socket without sending QUIT. Call Logout first if the server
            // should see an orderly end.
            if (_isConnected)
                _ClientSocket.Close();
        }

        /// Description : Journalise la commande envoyée /
        private void AddClientLog(String Line)
        {
            //delegate
            if (OnLogClient != null)
            {
                OnLogClient((Line.Trim()));

            }
        }

        private void AddServerLog(String Line)
        {
            if (OnLogServer != null)
            {
                OnLogServer(Line.Trim());
            }
        }
        #region Read Send Functions

        /// Description : Ecoute Message du Serveur /
        private void readLineFromServer()
        {
            // Reads one reply and splits it into lines. A two-line reply such as "230-Hello\r\n230
            // OK\r\n" adds both "230-Hello" and "230 OK" to _message.
            int b = 0;
            byte[] data = new Byte[BLOCK_SIZE];
            string responseBuffer="";
            bool retour;
            bool retour2;
            char[] separators;
            string[] stringSeparators;
            int i;
            
            do
            {
                try
                {
                     // Receive reads at most one 512-byte block per call. The loop keeps reading
                     // only while a block comes back completely full and does not end a line. A
                     // failed Receive ends the loop.
                     b = _ClientSocket.Receive(data, data.Length, SocketFlags.None);
                     // Only the b bytes actually received are decoded, so stale bytes from an
                     // earlier block are never appended.
                     responseBuffer = responseBuffer + WindowsEncoding.GetString(data, 0, b);
                }
                catch
                {
                    // Setting b to 0 ends the loop. The text read before the failure is still
                    // split and stored.
                    b = 0;
                    if (OnConnectionLoose != null)
                    {
                        OnConnectionLoose();
                    }
                }
               
            } while (b == data.Length && !responseBuffer.EndsWith("\n"));

            // The separator set depends on which line ends occur. For "220 ready\r\n", splitting
            // on both CR and LF gives "220 ready" and two empty strings, and the Trim test below
            // drops the empty ones.
            retour = (responseBuffer.IndexOf('\r') != -1 );
            retour2 = (responseBuffer.IndexOf('\n') != -1 );

            if (retour && retour2 )
                separators = new char[] { '\r', '\n' };
            else if (retour)
                separators = new char[] {'\r'};
            else
                separators = new char[] {'\n'};
                
            stringSeparators = responseBuffer.Split(separators);
            
            for (i = 0; i < stringSeparators.Length; i++)
            {
                if (stringSeparators[i].Trim() != "")
                {
                    // Only non-blank lines are stored, which lets readReply rely on the last entry
                    // holding the final status line.
                    _message.Add(stringSeparators[i]);
                    AddServerLog(stringSeparators[i]);
                }
                
            }
        }

        /// <summary>
        /// Parses the stored reply again without reading the socket, so it returns the code of the
        /// last reply that was already read, for example after SendCommand.
        /// </summary>
        public int GetReplyValue()
        {
            readReply(false);
            return _replyValue;
        }

        private void readReply()
        {
            readReply(true);
        }

        /// <summary>
        /// Takes the code from the last non-blank line, because a multi-line reply ends with its
        /// "nnn text" line. For "230-Hello" followed by "230 Logged in", _replyValue is 230 and
        /// _LastAnswer is "Logged in". An empty read leaves _replyValue at -1 and keeps the
        /// previous _LastAnswer.
        /// </summary>
        private void readReply(bool ReadAnswerFromServer)
        {
            _replyValue = -1;
            String test;
            int i;
            if (ReadAnswerFromServer)
            {
                _message.Clear();
                readLineFromServer();
            }
            _LastLine = "";

            if (_message.Count > 0)
            {
                // Every stored line is already non-blank, so this loop stops at the last entry.
                for (i = (_message.Count - 1); i >= 0; i--)
                {
                    if (_message[i].Trim() != "")
                        break;
                }
                _LastLine = _message[i];
                if (_LastLine.Length >= 3)
                {
                    test = _LastLine.Substring(0, 3);
                    Int32.TryParse(test, out _replyValue);
                }
                // Substring(4) skips the code and the space or dash after it. A bare "226" gives
                // an empty answer.
                _LastAnswer = (_LastLine.Length > 4) ? _LastLine.Substring(4) : "";
            }
           
        }


        /// <summary>
        /// Appends CRLF before encoding. A non-empty cmdLog is logged in place of the real command,
        /// which is how PASS lines are masked.
        /// </summary>
        private void sendCommand(String command, String cmdLog)
        {
            byte[] cmdBytes = WindowsEncoding.GetBytes((command + "\r\n").ToCharArray());
            try
            {
                // A failed send only raises OnConnectionLoose. The caller still goes on to read a
                // reply, which then fails or returns stale data.
                _ClientSocket.Send(cmdBytes, cmdBytes.Length, 0);
                if (cmdLog != "")
                {
                    AddClientLog(cmdLog);
                }
                else
                {
                    AddClientLog(command);
                }
            }
            catch
            {
                if(OnConnectionLoose!=null)
                {
                    OnConnectionLoose();
                }
            }
        }

        private void sendCommand(String command)
        {
            sendCommand(command, "");
        }

        /// <summary>
        /// Sends any raw command line and reads one reply. Callers read the outcome through
        /// GetReplyValue and LastAnswer.
        /// </summary>
        public void SendCommand(String command)
        {
            sendCommand(command, "");
            readReply();
        }

        #endregion
        #endregion

        #region Basic
        
        /// Description : Login au serveur FTP avec les informations de Login et Pass /
        public int Login()
        {
            // Returns NOT_CONNECTED when Connect has not succeeded.
            int result = NOT_CONNECTED; //Code retour exemple
            bool prx_auth=false;
            if (_isConnected)
            {
                // Login only goes ahead while the greeting code 220 is still the last reply read.
                if (_replyValue == 220)
                {

                    // Proxy authentication runs on the same control connection before the target
                    // account's USER command is sent.
                    if (UseProxy)
                    {
                        prx_auth = ProxyAuthentification();
                    }
                    else
                    {
                        prx_auth = true;
                    }

                    if (prx_auth)
                    {
                        sendCommand("USER " + User);

                        readReply();
                        // A 230 reply to USER means no password is needed: it goes on as a 230
                        // to PASS does.
                        if (_replyValue == 331 || _replyValue == 230)
                        {
                            if (_replyValue == 331)
                            {
                                sendCommand("PASS " + Password, "PASS ****");
                                readReply();
                            }
                            // A 202 reply to PASS, meaning the command is not needed, is also
                            // accepted as a successful login.
                            if (_replyValue == 230 || _replyValue == 202)
                            {
                                // MODE S must be answered with 200. Otherwise the credentials were
                                // accepted but Login returns MODE_STREAM_NOT_MANAGED and _isLogin
                                // stays false.
                                if (SetModeStream())
                                {
                                    _isLogin = true;
                                    result = OPERATION_SUCCESSFULL;
                                    // Runs after success is decided, so a failed SYST never
                                    // changes the result and only leaves _Serveur as it was.
                                    SetWindowsServer();
                                }
                                else
                                {
                                    result = MODE_STREAM_NOT_MANAGED;
                                }
                            }
                            else
                            {
                                result = LOGIN_FAILED;
                            }

                        }
                        else
                        {
                            result = LOGIN_FAILED;
                        }

                    }
                    else
                    {
                        result = PROXY_FAILED;
                    }


                }
                else
                {
                    result = LOGIN_FAILED;
                }
            }

            return result;

        }

        /// Description : Logout du serveur FTP /
        public int Logout()
        {
            int result = NOT_CONNECTED; //Code retour exemple
            if (_isConnected)
            {
                if (_isLogin)
                {
                    // Only QUIT is sent. Its reply is not read here, and the socket stays open
                    // until Disconnect.
                    sendCommand("QUIT");
                    result = OPERATION_SUCCESSFULL;
                }
                else
                {
                    result = NOT_LOGIN;
                }
            }

            return result;
        }

        /// Description : Passive mode passe le serveur en mode passif /
        public bool SetPassiveMode(out IPAddress IPAdr ,out Int32 port)
        {
            // Parses the 227 reply "(h1,h2,h3,h4,p1,p2)". For example, p1 = 19 and p2 = 137 give
            // port 19 * 256 + 137 = 5001.
            String line;
            int i;
            bool result=false;
            Int32 j;
            byte[] bAdr;
            char[] separator;
            int Port;
            String[] stringSeparator;
            bAdr = new byte[4];
            separator = new char[] {','};
            Port = -1;
            
            IPAdr = new IPAddress(bAdr);
            port = -1;
            sendCommand("PASV");
            readReply();
            if (_replyValue == 227)
            {

                i = _LastLine.IndexOf('(');
                if (i > -1)
                {
                    line = _LastLine.Substring(i + 1);
                           
                    i = line.IndexOf(')');
                    if (i > -1)
                    {
                        line = line.Substring(0, i);
                        stringSeparator = line.Split(separator);
                        // Exactly six comma-separated fields are required. Each is parsed in turn,
                        // and the first field that does not parse stops everything.
                        if (stringSeparator.Length == 6)
                        {

                            if (Int32.TryParse(stringSeparator[0],out Port))
                            {
                                bAdr[0] = (byte)Port;
                                if (Int32.TryParse(stringSeparator[1], out Port))
                                {
                                    bAdr[1] = (byte)Port;
                                    if (Int32.TryParse(stringSeparator[2], out Port))
                                    {
                                        bAdr[2] = (byte)Port;
                                        if (Int32.TryParse(stringSeparator[3], out Port))
                                        {
                                            bAdr[3] = (byte)Port;

                                            if (Int32.TryParse(stringSeparator[4], out Port))
                                            {
                                                // Shifting p1 left by 8 multiplies it by 256, giving
                                                // the high byte of the data port.
                                                port = Port << 8;

                                                if (Int32.TryParse(stringSeparator[5], out Port))
                                                {
                                                    port = port + Port;
                                                    IPAdr = new IPAddress(bAdr);
                                                    result = true;
                                                }

                                            }
                                        }
                                    }
                                }

                            }

                        }
                    }
                }

            }
            return result;
        }

        /// Description : SetBinaryMode passe le serveur en mode auto ou mode binaire
        public bool SetBinaryMode(bool binary)
        {
            bool result = false;
            if (binary)
            {
                sendCommand("TYPE I");
            }
            else
            {
                sendCommand("TYPE A");
            }
            readReply();
            if (_replyValue == 200)
            {
                result = true;
            }
            return result;
        }

        /// Description : GetCurrentDirectory retourne le nom du répertoire courant /
        public String GetCurrentDirectory()
        {
            // Takes the text after the first double quote of a 257 reply, up to the next double
            // quote. A backslash makes the next character literal and is itself dropped. For
            // example, 257 "/pub/my dir" gives /pub/my dir. Any other reply gives an empty string.
            int length;
            int i;
            string line;
            String directory = ""; //Code retour exemple

            sendCommand("PWD");
                        
            readReply();
            
            if (_replyValue == 257)
            {
                i = _LastLine.IndexOf('"');
                if (i != -1)
                {
                    line = _LastLine.Substring(i + 1);
                    length = 0;
                      
                    for (length = 0; length < line.Length; length++)
                    {
                        
                        if (line[length] == '\\')
                        {
                            length++;
                        }
                        else if (line[length] == '"')
                        {
                            break;
                        }

                        directory = directory + line[length];  
                    }
                }    
            }
            return directory;
        }

        /// Description : SetModeStream passe le serveur en mode steam /
        public bool SetModeStream()
        {
            bool result = false;
            // Login depends on this returning true, which happens only on a 200 reply.
            sendCommand("MODE S");
            readReply();
            if (_replyValue == 200)
            {
                result = true;
            }
            return result;

        }

        /// Description : SetCurrentDirectory change le répertoire courant /
        public bool SetCurrentDirectory(String directory)
        {
            sendCommand("CWD " + directory);
            readReply();
            bool result;
            // Only 250 counts as a successful change. A server that answers CWD with any other
            // positive code is treated as having failed.
            if (_replyValue == 250)
            {
                result = true;
            }
            else
            {
                result = false;
            }
           
            return result;

        }

        /// Description : ChangeToParentDirectory change directory to a parent directory or CDUP /
        public bool ChangeToParentDirectory()
        {
            bool result = false;
            // CDUP succeeds only on a 250 reply, the same rule as CWD.
            sendCommand("CDUP");
            readReply();
            if (_replyValue == 250)
            {
                result = true;
            }
            return result;

        }


        /// Description : SetWindowsServer /
        private void SetWindowsServer()
        {
            // On 215 the whole answer after the code is stored, for example "UNIX Type: L8" from
            // "215 UNIX Type: L8". Any other reply keeps the previous value.
            sendCommand("SYST");
            readReply();
            if (_replyValue == 215)
            {
                _Serveur = _LastAnswer;
            }

        }

        /// Description : Resumer capability /
        public bool ResumeSupported()
        {
            bool result = false;
            // Both REST 1 and REST 0 must be answered with 350. Sending REST 0 last resets the
            // restart marker, so the next transfer starts from byte 0.
            sendCommand("REST 1");
            readReply();
            if (_replyValue == 350)
            {
                sendCommand("REST 0");
                readReply();
                if (_replyValue == 350)
                {
                    result = true;

                }
            }
            return result;

        }
        #endregion

        #region Proxy
        /// Description : Proxy authentification /
        private bool ProxyAuthentification()
        {
            bool result = false;
            // Each mode sends a different login sequence through the proxy. For the examples
            // below, take User u, ProxyUser p, Host h and Port 21. Modes 1 to 3 and 5 to 8 need
            // 331 then 230, and mode 4 needs 220.
            if (ProxyMode == 1)
            {
                // Mode 1 logs in to the proxy with its own account only. Login then sends the
                // target USER and PASS on the same connection.
                sendCommand("USER " + ProxyUser);
                readReply();
                if (_replyValue == 331)
                {
                    sendCommand("PASS " + ProxyPassword, "PASS ***");
                    readReply();
                    if (_replyValue == 230)
                    {
                        result = true;
                    }
                }
            }
            else if (ProxyMode == 2)
            {
                // Mode 2 logs in to the proxy, then sends "SITE h:21". The reply to SITE is read
                // but not checked.
                sendCommand("USER " + ProxyUser);
                readReply();
                if (_replyValue == 331)
                {
                    sendCommand("PASS " + ProxyPassword, "PASS ***");
                    readReply();
                    if (_replyValue == 230)
                    {
                        sendCommand("SITE " + Host + ":" + Port);
                        readReply();
                        result = true;
                    }
                }
            }
            else if (ProxyMode == 3)
            {
                // Mode 3 logs in to the proxy, then sends "USER u@h:21". Its reply is not checked,
                // and Login then sends USER u again.
                sendCommand("USER " + ProxyUser);
                readReply();
                if (_replyValue == 331)
                {
                    sendCommand("PASS " + ProxyPassword, "PASS ***");
                    readReply();
                    if (_replyValue == 230)
                    {
                        sendCommand("USER " + User + "@" + Host + ":" + Port);
                        readReply();
                        result = true;
                    }
                }
            }
            else if (ProxyMode == 4)
            {
                // Mode 4 sends a single "USER p@h:21" and accepts only a 220 reply. No proxy
                // password is sent.
                sendCommand("USER " + ProxyUser + "@" + Host + ":" + Port);
                readReply();
                if (_replyValue == 220)
                {
                    result = true;
                }
            }
            else if (ProxyMode == 5)
            {
                // Mode 5 sends "USER u@h" and answers the 331 with ProxyPassword, not Password.
                sendCommand("USER " + User + "@" + Host);
                readReply();
                if (_replyValue == 331)
                {
                    sendCommand("PASS " + ProxyPassword, "PASS ***");
                    readReply();
                    if (_replyValue == 230)
                    {
                        result = true;
                    }
                }
            }
            else if (ProxyMode == 6)
            {
                // Mode 6 sends "USER p@h" with ProxyPassword.
                sendCommand("USER " + ProxyUser + "@" + Host );
                readReply();
                if (_replyValue == 331)
                {
                    sendCommand("PASS " + ProxyPassword, "PASS ***");
                    readReply();
                    if (_replyValue == 230)
                    {
                        result = true;
                    }
                }
            }
            else if (ProxyMode == 7)
            {
                // Mode 7 sends "USER u@h p", the target user and host followed by the proxy user
                // after a space.
                sendCommand("USER " + User + "@" + Host+ " " + ProxyUser);
                readReply();
                if (_replyValue == 331)
                {
                    sendCommand("PASS " + ProxyPassword, "PASS ***");
                    readReply();
                    if (_replyValue == 230)
                    {
                        result = true;
                    }
                }
            }
            else if (ProxyMode == 8)
            {
                // Mode 8 sends "USER u@p@h" with ProxyPassword.
                sendCommand("USER " + User + "@" + ProxyUser + "@" + Host);
                readReply();
                if (_replyValue == 331)
                {
                    sendCommand("PASS " + ProxyPassword, "PASS ***");
                    readReply();
                    if (_replyValue == 230)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }
        #endregion

        #region Functions

        /// Description : Création d'un répertoire /
        public int MakeDirectory(String DirectoryName)
        {
            // Creates each level of the path in turn. For example, "/a/b" splits into "", "a" and
            // "b", which sends MKD /a/ and then MKD /a/b/. An empty name leaves only the leading
            // empty segment and returns MAKE_DIRECTORY_FAILED without sending anything.
            int result = MAKE_DIRECTORY_FAILED; //Code retour exemple
            String CreateDirectory = DirectoryName;
            String[] strTemp = CreateDirectory.Split('/');
            String srtPath = "";
            int i;

            i = 0;
            if (strTemp.Length > 0)
            {
                if (strTemp[0] == "")
                {
                    srtPath = "/";
                    i = 1;
                }
            }
            
            // Starts at 1 when the path began with a slash, so the leading empty segment is
            // skipped.
            for (i=i; i < strTemp.Length; i++)
            {
                      

                srtPath = srtPath + strTemp[i] + '/';
                
                sendCommand("MKD " + srtPath);
                

               
                readReply();
                // A 550 is taken as "already exists" and the loop goes on to the next level. The
                // result therefore reflects the last level tried.
                if (_replyValue == 257)
                {
                    result = OPERATION_SUCCESSFULL;
                }
                else if (_replyValue == 550)
                {
                    result = MAKE_DIRECTORY_ALREADY_EXISTS;
                }
                else
                {
                    // Any other reply stops at this level and leaves deeper levels uncreated.
                    result = MAKE_DIRECTORY_FAILED;
                    break;
                }


            }
            return result;
        }

        /// Description : Rename le fichier /
        public bool Rename(String OldName, String NewName)
        {
            bool result = false;
            // RNTO is sent only after RNFR is answered with 350. The rename then succeeds only on
            // 250.
            sendCommand("RNFR "+OldName);
            readReply();
            if (_replyValue == 350)
            {
                sendCommand("RNTO " + NewName);
                readReply();
                if (_replyValue == 250)
                {
                    result = true;
                }

            }

            return result;
        }

        /// Description : Effacer le fichier /
        public bool RemoveFile(string FileName)
        {
            bool result = false;
            // Deletes one file through DELE. The name is resolved by the server from its current
            // directory, and only 250 counts as success.
            sendCommand("DELE " + FileName);
            readReply();
            
            if (_replyValue == 250)
            {
                result = true;
            }

            return result;
        }


        /// Description : Effacer le répertoire /
        /// 
        /// private Remove Directory Manuellement est vide et qu'il est déja dans le bon répertoire
        private bool RMDir(string DirectoryName)
        {
            bool result = false;
            // RMD removes only an empty directory, relative to the current directory. That is why
            // RemoveDirectory empties the directory before calling this.
            sendCommand("RMD " + DirectoryName);
            readReply();

            if (_replyValue == 250)
            {
                result = true;
            }

            return result;
        }

        /// Description : Effacer le répertoire ou vide celui ci /
        public bool RemoveDirectory(string DirectoryName)
        {
            // The current path is saved as an absolute path from PWD so the session can return to
            // it after emptying the target.
            String CurrentDirectory;
            bool result = false;
            CurrentDirectory=GetCurrentDirectory();

            // When CWD fails, nothing is deleted and the method returns false.
            if (SetCurrentDirectory(DirectoryName))
            {
                // The result of emptying is not kept. Whether RMD succeeds afterwards decides the
                // returned value.
                RemoveCurrentDirectory();
                SetCurrentDirectory(CurrentDirectory);
                // RMD uses the same name that CWD accepted, resolved again from the restored
                // directory.
                result = RMDir(DirectoryName);
            }

            return result;
        }

        /// Description : Effacer le répertoire courant /
        /// 
        /// private RemoveCurrentDirectory() Effacer tous les éléments du repertoire courant .... sans effacer le repertoire courant
        /// utilise fonction ListCurrentDirectory --> retourne contenu du repertoire GetCurrentDirectory()
        /// utilise fonction RemoveFile pour effacer le fichier
        /// utilise fonction SetCurrentDirectory() pour aller dans le répertoire lister ou revenir à la racine
        /// utilise fonction pour récursive pour effacer les répertoires trouvés, l'effacement d'un répertoire est fait seulement lorsqu'il effacé de son contenu (bas-->haut)
        private bool RemoveCurrentDirectory()
        {
            // Returns true only when every delete, every directory change and every nested
            // emptying succeeded.
            bool result = false;
            bool isErrorPresent = false;
            int i; 
            List<ClassFTPDirectoryName> listDirectory=new List<ClassFTPDirectoryName>();
            List<ClassFTPFileName> listFile=new List<ClassFTPFileName>();
            // Absolute path of the directory being emptied. Each recursion returns here after
            // emptying a subfolder, whatever depth it reached.
            String X = GetCurrentDirectory();
            // Lists the current directory through LIST with an empty argument. A failed listing
            // leaves both lists empty, so nothing is deleted.
            ListCurrentDirectory(out listDirectory, out listFile);

            // Files are deleted before subfolders, and each subfolder is emptied before its RMD,
            // so deletion runs from the deepest level up.
            for (i = 0; i < listFile.Count; i++)
            {
                if (!RemoveFile(listFile[i].Name))
                {
                    isErrorPresent = true;
                }

                if (OnDeleteFileOrDirectory != null)
                {
                    OnDeleteFileOrDirectory(listFile[i].Name);
                }
            }
            for (i = 0; i < listDirectory.Count; i++)
            {

                // A folder the server refuses to enter is not emptied.
                if (!SetCurrentDirectory(listDirectory[i].Name) || !RemoveCurrentDirectory())
                {
                    isErrorPresent = true;
                }

                // The session returns to X even when entering the subfolder failed, so the next
                // name is still resolved from the right place.
                SetCurrentDirectory(X);

                // RMD is tried even when emptying failed, in which case it usually fails too and
                // marks the error.
                if (!RMDir(listDirectory[i].Name))
                {
                    isErrorPresent = true;
                }
               
                if (OnDeleteFileOrDirectory != null)
                {
                    OnDeleteFileOrDirectory(listDirectory[i].Name);
                }
              
            }


            if (!isErrorPresent)
            {
                result = true;
            }
            return result;

        }


        #region Transfert
        
        /// Description : Envoi d'un fichier a partir d'un fichier /
        public bool SendFile(String LocalFileName, String RemoteFileName, bool Binary, bool Resume, object MyObject, out bool Canceled)
        {
            // Uploads in this order: remote size for resume, TYPE, PASV, optional REST, data
            // connect, STOR, the file data, closing the data socket, then the final reply.
            bool result=false;

            IPAddress IP;
            int Port;
            Socket ClientSocket;
            
            byte [] bytes = new Byte[BLOCK_SIZE];
            
            long TotalByte = 0;
            int NumberBytes;
            int SendByte = 0;

            FileInfo f;

            int i = 0;

            List<ClassFTPDirectoryName> listDirectory;
            List<ClassFTPFileName> listFile;
            
            String CurrentDirectory;

            int res = 0;
            int TailleFichier = 0;
            string line;

            bool Do_I_Send_Packet_Error = false;

            CancelTransfert = false;
            Canceled = false;

            // Resume only applies in binary mode. The remote size comes from a directory listing
            // and is -1 when the file is not listed, which skips REST.
            if (Resume && Binary)
            {
                res = SizeOfFile(RemoteFileName);
            }

            SetBinaryMode(Binary);
            // PASV must come before the data connect. Its reply is overwritten by the REST and
            // STOR replies that follow.
            SetPassiveMode(out IP, out Port);

            if (res > 0)
            {
                sendCommand("REST " + res);
                readReply();
                // Only an accepted REST sets the offset. Otherwise the local file is read from the
                // start.
                if (_replyValue == 350)
                    TailleFichier = res;
            }
                                          

            _TransfertInProgress = true;

            ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
               
                
            try
            {
                // A refused PASV leaves Port at -1, which the end point refuses.
                IPEndPoint ipEnd = new IPEndPoint(IP, Port);		
                ClientSocket.Connect(ipEnd);
                sendCommand("STOR " + RemoteFileName);
                readReply();
                
                // 150 or 125 means the server accepts the data connection, so sending may begin.
                if (_replyValue == 150 || _replyValue == 125)
                {

                    // The result is set true as soon as STOR is accepted. Later steps set it false
                    // only on a send error or an exception.
                    result = true;

                    f = new FileInfo(LocalFileName);

                    if (Binary)
                    {
                        FileStream fs = new FileStream(LocalFileName, FileMode.Open, FileAccess.Read);

                        if (Resume)
                        {
                            // Seeks to the accepted REST offset, which is 0 when REST was not sent
                            // or was refused.
                            fs.Seek(TailleFichier, SeekOrigin.Begin);
                        }
                        
                        
                        while(true)
                        {
                            // An empty local file reads 0 bytes at once, so the progress division
                            // by f.Length never runs.
                            NumberBytes = fs.Read(bytes, 0, bytes.Length);
                        
                            if(NumberBytes>0 )
                            {
                                try
                                {
                                    SendByte = ClientSocket.Send(bytes, NumberBytes, 0);
                                    TotalByte = TotalByte + SendByte;
                                    // The percentage counts only the bytes sent in this call. For
                                    // a 2048-byte file, the first 512-byte block gives 25.
                                    i = (int)((TotalByte * 100) / f.Length);
                                    if (OnProgressChange != null)
                                    {
                                        OnProgressChange(this, MyObject, i);
                                    }

                                    
                                }
                                catch
                                {
                                    if (OnConnectionLoose != null)
                                    {
                                        OnConnectionLoose();
                                    }
                                    Do_I_Send_Packet_Error = true;
                                    break;
                                    
                                }
                                
                            }
                            if (CancelTransfert)
                            {
                                Canceled = true;
                                break;
                            }

                            
                            // A short block marks the end of the file. A file whose length is a
                            // multiple of 512 ends with one more Read that returns 0.
                            if (NumberBytes != bytes.Length)
                            {
                                break;
                            }

                        }  
                        fs.Close();
                    }
                    else
                    {
                        // Text mode reads local lines in code page 1252 and sends each one with
                        // CRLF, whatever the local line ending was.
                        StreamReader myStreamReader = new StreamReader(LocalFileName, WindowsEncoding, false);
                        while (true)
                        {

                            line = myStreamReader.ReadLine();
                            line = line + "\r\n";
                            bytes = WindowsEncoding.GetBytes(line);
                            NumberBytes = bytes.Length;
                            
                            try
                            {
                                SendByte = ClientSocket.Send(bytes, NumberBytes, 0);
                                
                                // Counts progress in local-file bytes. The line "abc" sends 5
                                // bytes and adds 5 - 2 + 2 = 5 on Windows, or 4 where NewLine is
                                // "\n".
                                TotalByte = TotalByte + SendByte - 2 + Environment.NewLine.Length; // -2 = \r\n taille Windows, ANSCII 1252

                                    // An empty local file shows 100%.
                                    i = (f.Length > 0) ? (int)((TotalByte * 100) / f.Length) : 100;
                                    if (OnProgressChange != null)
                                    {
                                        OnProgressChange(this, MyObject, i);
                                    }

                                    if (CancelTransfert)
                                    {
                                        Canceled = true;
                                    break;
                                }
                                    }
                                catch
                                {
                                    if (OnConnectionLoose != null)
                                    {
                                        OnConnectionLoose();
                                    }
                                    Do_I_Send_Packet_Error = true;
                                    break;

                                }

                            // EndOfStream is checked after sending, so a last line without a line
                            // end still goes out with CRLF appended.
                            if (myStreamReader.EndOfStream)
                            {
                                break;
                            }

                        }

                        myStreamReader.Close();
                    } // end Binary or Ascii


                    if (!Do_I_Send_Packet_Error)
                    {


                        // The data socket is closed before the final reply is read, because the
                        // server only sees the end of the upload once the connection closes.
                        if (ClientSocket.Connected)
                        {
                            ClientSocket.Close();
                        }

                        readReply();
                        // 226 or 250 confirms that the server stored the file.
                        if (_replyValue == 226 || _replyValue == 250)
                        {
                            if (!CancelTransfert)
                            {
                                result = true;
                            }

                        }
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch
            {
                // Reached when the end point is invalid, the data connect fails or the local file
                // cannot be opened.
                result = false;
            }
            // The data connection is closed on every path, a refused STOR or a failed send too.
            ClientSocket.Close();

            _TransfertInProgress = false;

            return result;
        }


        /// Description : Donne le fichier a partir d'un chemin /
        public String GetFileName(string FileName)
        {
            // Builds the part after the last slash. "/pub/a.txt" gives "a.txt", a name without any
            // slash is returned whole, and a trailing slash gives "".
            String Directory = "";
            int i;

            for (i = FileName.Length - 1; i >= 0; i--)
            {
                if (FileName[i] == '/')
                {
                    break;
                }
                Directory = FileName[i] + Directory;  

            }
            return Directory;
        }

        /// Description : Donne le répertoire a partie d'un chemin /
        public String GetDirectoryName(String FileName)
        {
            string Directory="";
            int i;
            bool Finish=false;
            
            // Scans backwards. At the last slash it sets Finish and steps past the slash, then
            // prepends every earlier character. "/a.txt" gives "" because the slash is at index 0.
            for (i = FileName.Length - 1; i >= 0; i--)
            {
                if (FileName[i] == '/' && !Finish)
                {
                    Finish = true;
                    i--;
                }
                // "/pub/a.txt" gives "/pub" with its leading slash. A name with no slash gives "".
                if (Finish && (i >= 0))
                {
                    Directory = FileName[i] + Directory;
                }
                  
            }
            return Directory;
        }


        /// Description : Lister le Répertoire courant /
        public bool ListCurrentDirectory(out List<ClassFTPDirectoryName> ListDirectory, out List<ClassFTPFileName> ListFile)
        {
            // Passing "" sends LIST with no path, so the server lists its current directory.
            return this.ListDirectory(out ListDirectory, out ListFile, "");
        }


        /// Description : Lister un répertoire /
        public bool ListDirectory(out List<ClassFTPDirectoryName> ListDirectory, out List<ClassFTPFileName> ListFile, String Directory)
        {
            IPAddress IPAdr;
            Int32 Port;
            Socket ClientSocket;
            IPEndPoint ipEnd;

            bool result = false;
            // A listing that fails leaves both lists empty.
            ListDirectory = new List<ClassFTPDirectoryName>();
            ListFile = new List<ClassFTPFileName>();

            // LIST is sent before the data socket connects. Its reply is read only after
            // ClassFTPFileAndDirectory has consumed the listing.
            SetPassiveMode(out IPAdr, out Port);
            sendCommand("LIST " + Directory);

            ClassFTPFileAndDirectory fd= new ClassFTPFileAndDirectory();
            
            
	        try
	        {
                ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                ipEnd = new IPEndPoint(IPAdr, Port);
                ClientSocket.Connect(ipEnd);

                if (ClientSocket.Connected)
                {
                    // Hands the connected data socket, the SYST text and WaitingTime to the
                    // listing parser, which fills its Directory and File lists.
                    fd.Connect(ClientSocket, _Serveur, WaitingTime);

                    ListDirectory = fd.Directory;
                    ListFile = fd.File;
                    
                    readReply();

                    // readReply uses the last line it read. If "150" and "226" arrive in one read,
                    // _replyValue is already 226 and the else branch accepts it without reading
                    // again.
                    if (_replyValue == 125 || _replyValue == 150)
                    {
                        readReply();
                        if (_replyValue == 226)
                        {
                            result = true;
                        }

                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        if (_replyValue == 226)
                        {
                            result = true;
                        }
                    }
                   
                }
            }
	        catch
            {}

            return result;
        }


        /// Description : Taille d'un fichier /
        public int SizeOfFile(string FileName)
        {
            // Returns -1 when the name is not found in the listing of its parent directory.
            int result = -1;
            List<ClassFTPDirectoryName> listDirectory = new List<ClassFTPDirectoryName>();
            List<ClassFTPFileName> listFile = new List<ClassFTPFileName>();
            // True with the default "unix type:l8" and with any SYST answer containing "unix" in
            // any case. Other systems match names case-insensitively.
            bool unix = (_Serveur.IndexOf("unix", StringComparison.OrdinalIgnoreCase) != -1);
            int i;
            string file;

            // A name without a slash gives an empty directory, so the server's current directory
            // is listed.
            ListDirectory(out listDirectory, out listFile, GetDirectoryName(FileName));

            file = GetFileName(FileName);
            for (i = 0; i < listFile.Count; i++)
            {
                if (unix)
                {
                    if (file == listFile[i].Name)
                    {
                        // The loop does not stop at a match, so when several names match
                        // case-insensitively, the last one wins.
                        result = listFile[i].Size;
                    }
                }
                else
                {
                    if (file.ToLower() == listFile[i].Name.ToLower())
                    {
                        result = listFile[i].Size;
                    }

                }
            }
            return result;
        }

        /// Description : Recevoir un fichier dans un fichier /
        public bool GetFile(string LocalFileName, string RemoteFileName, bool Binary, bool Resume, object MyObject, out bool Canceled)
        {
            // Downloads in this order: remote size, TYPE, PASV, optional REST, data connect, RETR,
            // the data, closing the data socket, then the final reply. The result becomes true
            // only on 226 or 250 without cancellation.
            bool result = false;

            IPAddress IP;
            int Port;
            Socket ClientSocket;


            byte[] bytes = new Byte[BLOCK_SIZE];

            long TotalByte = 0;
            int NumberBytes=0;
            int byteDownloaded = 0;
            int TailleFichier = 0;
            long TailleFichierLocal = 0;

            String line;
            byte[] byData;
            FileStream fs = null;

            CancelTransfert = false;
            Canceled = false;

            // A size of -1, meaning not listed, becomes 0, which stands for an unknown size in the
            // progress and loop tests.
            int TailleDistant = SizeOfFile(RemoteFileName);

            if (TailleDistant == -1)
                TailleDistant = 0;

            // Resume needs binary mode, an existing local file and a known remote size. For
            // example, remote 10000 and local 4000 send REST 4000 and continue from byte 4000.
            if (Resume && Binary)
            {
                if (File.Exists(LocalFileName))
                {
                    TailleFichier = TailleDistant;
                    FileInfo f = new FileInfo(LocalFileName);
                    TailleFichierLocal = f.Length;
                }
            }

            SetBinaryMode(Binary);
            SetPassiveMode(out IP, out Port);
            ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _TransfertInProgress = true;

            try
            {
                // A refused PASV leaves Port at -1, which the end point refuses.
                IPEndPoint ipEnd = new IPEndPoint(IP, Port);
                // REST is sent before the data connect and RETR so that the server starts at the
                // offset. Only a 350 reply moves TotalByte.
                if (TailleFichier > 0)
                {
                    sendCommand("REST " + TailleFichierLocal);
                    readReply();
                    if (_replyValue == 350)
                        TotalByte = TailleFichierLocal;
                }

                ClientSocket.Connect(ipEnd);

                sendCommand("RETR " + RemoteFileName);
                readReply();

                if (_replyValue == 150 || _replyValue == 125 || _replyValue == 226)
                {
                    // FileMode.Open keeps the existing local bytes for a resumed download, while
                    // FileMode.Create truncates the file when starting fresh.
                    if (TailleFichier > 0)
                        fs = new FileStream(LocalFileName, FileMode.Open, FileAccess.Write);
                    else
                        fs = new FileStream(LocalFileName, FileMode.Create, FileAccess.Write);

                    if (Resume && Binary)
                    {
                        // Seeks to the accepted REST offset, or to 0 when no restart took place.
                        fs.Seek(TotalByte, SeekOrigin.Begin);
                    }
                    do
                    {
                        // Receive returns 0 once the server closes the data connection, which ends
                        // the loop below.
                        NumberBytes = ClientSocket.Receive(bytes, bytes.Length, SocketFlags.None);

                        TotalByte = TotalByte + NumberBytes;
                        // An empty or unknown remote size (TailleDistant 0) shows 100%.
                        byteDownloaded = (TailleDistant > 0) ? (int)((TotalByte * 100) / TailleDistant) : 100;

                        if (NumberBytes > 0)
                        {
                            if (!Binary)
                            {

                                line = WindowsEncoding.GetString(bytes, 0, NumberBytes);
                                // Text mode rewrites CRLF to the local newline within each
                                // 512-byte block. A CR at the end of a block is rewritten
                                // directly, and the LF that starts the next block is dropped,
                                // before the rewrite, so the pair is not doubled.
                                if (line.StartsWith("\n"))
                                {
                                    line = line.Substring(1);
                                }

                                line = line.Replace("\r\n", Environment.NewLine);

                                if (line.EndsWith("\r"))
                                {
                                    line = line.Substring(0, line.Length - 1) + Environment.NewLine;
                                }

                                byData = (byte[])WindowsEncoding.GetBytes(line);
                                fs.Write(byData, 0, byData.Length);

                            }
                            else
                            {
                                // Binary data is written unchanged. Progress for 10000 bytes
                                // resumed at 4000 reads 45 after the first 512-byte block.
                                fs.Write(bytes, 0, NumberBytes);
                            }

                        }
                        else
                        {
                            break;
                        }
                        if (OnProgressChange != null)
                        {
                            OnProgressChange(this, MyObject, byteDownloaded);
                        }
                        
                        // A cancel leaves the result false, because the success test below also
                        // requires CancelTransfert to be false.
                        if (CancelTransfert)
                        {
                            Canceled = true;
                            break;
                        }


                    // In text mode the server sends CRLF, more bytes than the listed size, and an
                    // empty or unknown size says nothing, so the loop reads until the server
                    // closes the data connection.
                    } while (!Binary || TailleDistant == 0 || TotalByte < TailleDistant);
                    // The data socket is closed before the final reply is read, so the server can
                    // finish and send 226.
                    fs.Close();

                    if (ClientSocket.Connected)
                    {
                        ClientSocket.Close();
                    }
                    // When the RETR reply already ended with 226, because both lines arrived in
                    // one read, no second reply is read.
                    if (_replyValue != 226)
                    {
                        readReply();
                    }
                    if (_replyValue == 226 || _replyValue == 250)
                    {
                        if (!CancelTransfert)
                        {
                            result = true;
                        }

                    }
                }

            }
            catch
            {
              result = false;
            }
            // The local file and the data connection are released on every path, a refused RETR
            // or a failed read too.
            if (fs != null)
                fs.Close();
            ClientSocket.Close();
            

                _TransfertInProgress = false;
            

            return result;
        }
#endregion

        #endregion
    }
}

/*
 * Sends HTTP requests through interchangeable CHttpImp subclasses. CHttp.Request creates one by
 * type, fills in the url, data, method, user agent, mode, callback, user data and any extra
 * headers, then calls DoRequest. Each subclass sends in its own way: HttpWebRequest, Unity WWW,
 * jQuery ajax in the host page, or a pooled web loader. Each fills statusCode, respHeaders,
 * respText and error, then ends in OnComplete, which disposes the timeout timer and calls the
 * callback with the finished object. Cookies are read from CWebCommon before sending and stored
 * back into it from the response.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Text;

namespace WebProtocol {
    /// <summary>
    /// CHttp.cs provides interfaces for making http requests.
    /// For implementation details please read CHttp.cs directly.
    /// </summary>
    public class CHttp : Daemon<CHttp> {

        /// <summary>
        /// Prepare for request.
        /// </summary>
        private void Awake() {
            // In the web player only, adds a script tag that loads jQuery into the host page when
            // it is not already defined, because CHttpImp_Browser sends its requests with $.ajax.
            if( Application.isWebPlayer ) {
                Application.ExternalEval( @"
                if( typeof jQuery === 'undefined' ) {
                    var script = document.createElement( 'script' );
                    script.setAttribute( 'type', 'text/javascript' );
                    script.setAttribute( 'src', 'http://ajax.googleapis.com/ajax/libs/jquery/1.9.1/jquery.min.js' );
                    document.getElementsByTagName('head')[0].appendChild(script);
                }
            " );
            }
        }

        /// <summary>
        /// Request the specified url with parameters. e.g:
        /// CHttp.Request<CHttpImp_HttpWebRequest>( "googl.com/", new Dictionary<string,string>(){{"name","alice"},{"location","home"}} );
        /// </summary>
        public static void Request<T>( string url, Dictionary<string, string> data, string method, string userAgent, bool async, Action<CHttpImp> callback, object[] userData, params object[] options )
            where T : CHttpImp, new() {

            // Widens string values to object so both overloads share one path; a null data
            // dictionary throws here.
            Dictionary<string, object> objData = new Dictionary<string, object>();
            foreach( var kv in data ) {
                objData.Add( kv.Key, kv.Value );
            }
            Request<T>( url, objData, method, userAgent, async, callback, userData, options );
        }

        public static void Request<T>( string url, Dictionary<string,object> data, string method, string userAgent, bool async, Action<CHttpImp> callback, object[] userData, params object[] options ) 
            where T : CHttpImp, new() {

            Request( typeof(T), url, data, method, userAgent, async, callback, userData, options );
        }

        public static void Request( Type httpImpType, string url, Dictionary<string, object> data, string method, string userAgent, bool async, Action<CHttpImp> callback, object[] userData, params object[] options ) {

            // The type must derive from CHttpImp and have a parameterless constructor. For any
            // other type the as-cast gives null and the next assignment throws.
            CHttpImp imp = Activator.CreateInstance( httpImpType ) as CHttpImp;
            imp.url = url;
            imp.data = data;
            imp.method = method;
            // Setting userAgent writes the User-Agent entry of headers, so a User-Agent header
            // passed in options, applied below, overrides it.
            imp.userAgent = userAgent;
            imp.async = async;
            imp.userData = userData;
            imp.callback = callback;

            // Only WebHeaderCollection options are used; any other option object is ignored and
            // imp.options is left unset. A header with the same name as an existing one, including
            // Content-Type, replaces it.
            if( options != null ) {
                foreach( object option in options ) {
                    if( option is WebHeaderCollection ) {
                        var headers = option as WebHeaderCollection;
                        for( int i = 0; i < headers.Count; i++ ) {
                            imp.headers[headers.GetKey( i )] = headers.Get( i );
                        }
                    }
                }
            }

            // Depending on the implementation and the async flag, the callback may run before
            // Request returns, later on a thread-pool callback, or from a coroutine.
            imp.DoRequest();
        }

        private void OnRecvBrowserMsg( string msg ) {
            // Passes on the JSON reply that the page sends through SendMessage, so the matching
            // pending browser request can complete.
            CHttpImp_Browser.OnRecvBrowserMsg( msg );
        }
    }

    /// <summary>
    /// A common class for Http callbacks.
    /// </summary>
    public abstract class CHttpImp {

        // Fields set by CHttp.cs.
        public string url;
        public string method;
        public object[] userData;
        public object[] options;
        public Action<CHttpImp> callback;
        /// <summary>
        /// In milliseconds, 30000 by default. HttpWebRequest and the ajax call use it directly;
        /// StartTimer converts it to seconds.
        /// </summary>
        public int timeout;
        public bool async;

        // Timer for abort.
        protected Timer timer;

        // Fields set by interface.
        public Dictionary<string, object> data;
        /// <summary>
        /// Seeded with Content-Type and User-Agent, which the contentType and userAgent properties
        /// index without checking, so if either key is missing the getter throws
        /// KeyNotFoundException.
        /// </summary>
        public Dictionary<string, string> headers;

        // Fields set by implementation.
        public string statusCode;
        public Dictionary<string, string> respHeaders;
        public string respText;
        /// <summary>
        /// An empty string, not null, means no error. Implementations set it from exception
        /// messages, WWW errors, or "Timeout".
        /// </summary>
        public string error;

        /// <summary>
        /// The defaults describe an async GET with a 30-second limit, a form-urlencoded content
        /// type and an empty user agent, so a request works with only url set.
        /// </summary>
        protected CHttpImp() {

            url = string.Empty;
            method = "GET";
            timeout = 30000;
            async = true;
            data = new Dictionary<string, object>();
            headers = new Dictionary<string, string>() {
                { "Content-Type", "application/x-www-form-urlencoded" },
                { "User-Agent", string.Empty }
            };
            statusCode = string.Empty;
            respHeaders = new Dictionary<string, string>();
            respText = string.Empty;
            error = string.Empty;
        }

        public string contentType {
            get {
                return headers["Content-Type"];
            }
            set {
                headers["Content-Type"] = value;
            }
        }

        public string userAgent {
            get {
                return headers["User-Agent"];
            }
            set {
                headers["User-Agent"] = value;
            }
        }

        /// <summary>
        /// In case of binary response data.
        /// </summary>
        public byte[] respBytes {
            get;
            // Set only by the WWW-based implementations; the others leave it null.
            protected set;
        }

        public abstract void DoRequest();
        public abstract void DoRespond( params object[] response );

        /// <summary>
        /// Creates the abort timer from timeout in seconds; for example, 30000 ms gives 30f.
        /// Implementations call this just before waiting, so the handler can cancel the pending
        /// work.
        /// </summary>
        protected void StartTimer( Action onTimer ) { timer = new Timer( timeout / 1000f, float.NaN, onTimer ); }

        /// <summary>
        /// Every completion path ends here: the timer is disposed if one was started, then the
        /// callback gets this object with its results filled in.
        /// </summary>
        protected void OnComplete() {
            if( timer != null ) timer.Dispose();
            if( callback != null ) callback( this );
        }

        public override string ToString () {
            // Builds a multi-line dump for logging: URL, status, posted fields, error, body, both
            // header sets, user data and mode.
            var strBuilder = new System.Text.StringBuilder();

            strBuilder.AppendLine("[URL] " + this.url);
            strBuilder.AppendFormat("[Status] {0} \n", statusCode);


            strBuilder.AppendLine("[Post]");
            foreach (var kv in data) {
                strBuilder.AppendFormat("\t{0}: {1}\n", kv.Key, kv.Value.ToString());
            }
            
            strBuilder.AppendLine("[Error] " + error);
            strBuilder.AppendLine("[Result] " + respText);

            strBuilder.AppendLine("----------------------------------------------------------");

            //---Request Headers
            strBuilder.AppendLine("[Request Headers]");
            foreach (var kv in headers) {
                strBuilder.AppendFormat("\t{0}: {1}\n", kv.Key, kv.Value);
            }

            strBuilder.AppendLine("----------------------------------------------------------");

            //---Response Headers
            strBuilder.AppendLine("[Response Headers]");
            foreach (var kv in respHeaders) {
                strBuilder.AppendFormat("\t{0}: {1}\n", kv.Key, kv.Value);
            }

            strBuilder.AppendLine("----------------------------------------------------------");
            strBuilder.AppendFormat("[userData] {0}\n", userData == null ? "null" : userData.ToString());
            strBuilder.AppendFormat("[AsyncMode] {0}\n", async);
            strBuilder.AppendLine("----------------------------------------------------------");

            return strBuilder.ToString();
        }
    }

    /// <summary>
    /// WebRequest interface.
    /// Shall works in any platforms not in AOT but stared working since Unity 3.4.0 in browser.
    /// </summary>
    public class CHttpImp_HttpWebRequest : CHttpImp {

        /// <summary>
        /// Accepts only certificates without policy errors.
        /// </summary>
        static RemoteCertificateValidationCallback _certificateValidation = 
            ( sender, certificate, chain, errors ) => {
                // A server certificate passes only when no SSL policy errors are reported.
                return errors == SslPolicyErrors.None;
        };

        public override void DoRequest() {
            // This sets the process-wide ServicePointManager callback, so from then on it applies
            // to every HttpWebRequest in the process, not just this one.
            ServicePointManager.ServerCertificateValidationCallback = _certificateValidation;

            // The check ignores case. Any method other than POST sends the fields in the query
            // string instead of the body.
            bool isPost = method.ToUpper() == "POST";

            // Concatenate post fields.
            List<string> fields = new List<string>();
            foreach( var kv in data ) {
                // Only string values are sent, each URL-escaped; other types, such as byte arrays,
                // are left out. For example, {name: alice, loc: home} gives "name=alice&loc=home".
                if( kv.Value is string ) fields.Add(  string.Format( "{0}={1}", kv.Key, WWW.EscapeURL( (string)kv.Value ) )  );
            }
            string postString = string.Join( "&", fields.ToArray() );

            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes( postString );

            // Append get data.
            string Adopt = url.IndexOf( "?" ) == -1 ? "?" : "&";
            // For a non-POST request with fields, url "a/b" becomes "a/b?name=alice&loc=home" and
            // "a/b?x=1" becomes "a/b?x=1&name=alice&loc=home". The url field itself is rewritten,
            // and the cookie lookup and storage below use this longer url.
            url += !isPost && postString != string.Empty ? Adopt + postString : string.Empty;

            try {
                var request = WebRequest.Create( url ) as HttpWebRequest;
                request.UserAgent = userAgent;
                request.Method = method;
                // Requests other than POST declare a body length of zero.
                request.ContentLength = !isPost ? 0 : byteArray.Length;
                request.ContentType = contentType;
                request.Timeout = timeout;

                // Set headers.
                foreach( var kv in headers ) {
                    try {
                        // Headers.Set throws ArgumentException for restricted headers such as
                        // Content-Type and User-Agent; the typed properties above have already
                        // applied those.
                        request.Headers.Set( kv.Key, kv.Value );
                    } catch( ArgumentException ) {
                        // Skip protected headers.
                    }
                }

                // An empty CookieContainer makes HttpWebRequest parse Set-Cookie into
                // webResponse.Cookies. Outgoing cookies come from CWebCommon instead, as a raw
                // Cookie header.
                request.CookieContainer = new CookieContainer();
                if( CWebCommon.GetCookieHeader( url ) != string.Empty ) {
                    request.Headers.Add( "Cookie", CWebCommon.GetCookieHeader( url ) );
                }

                // Record request headers for test.
                headers.Clear();
                // After this, headers mirrors the request's own header collection rather than the
                // caller's input, so ToString shows what is actually sent.
                foreach( string header in request.Headers.AllKeys ) {
                    headers[header] = request.Headers.Get( header );
                }

                // Ready to go!
                if( async ) {
                    // On timeout the request is aborted. The pending Begin call then completes,
                    // and its End call throws a WebException that ends up as the error.
                    StartTimer( new Action( () => {
                        request.Abort();
                    } ) );
                    if( isPost ) {
                        // POST writes the body first and asks for the response only from inside
                        // the stream callback, so the two steps run in order.
                        request.BeginGetRequestStream( new AsyncCallback( ( strmResult ) => {
                            try {
                                using( Stream stream = request.EndGetRequestStream( strmResult ) ) {
                                    stream.Write( byteArray, 0, byteArray.Length );
                                }
                                request.BeginGetResponse( new AsyncCallback( ( result ) => {
                                    DoRespond( request, result );
                                } ), null );
                            } catch( WebException e ) {
                                // The request failed, or the timer aborted it, before its response was asked for.
                                DoRespond( e );
                            }
                        } ), null );
                    } else {
                        request.BeginGetResponse( new AsyncCallback( ( result ) => {
                            DoRespond( request, result );
                        } ), null );
                    }
                } else {
                    // Synchronous mode blocks the calling thread. No timer is started, so only
                    // request.Timeout limits the wait.
                    if( isPost ) {
                        using( Stream stream = request.GetRequestStream() ) {
                            stream.Write( byteArray, 0, byteArray.Length );
                        }
                    }
                    DoRespond( request, null );
                }
            } catch( Exception e ) {
                // Only network and bad-url failures become a completed request with error set. Any
                // other exception reaches the caller of Request, and the callback never runs.
                if( e is WebException || e is UriFormatException ) {
                    DoRespond( e );
                } else {
                    throw;
                }
            }
        }

        /// <summary>
        /// Receives either a single Exception, or the request plus its IAsyncResult. The
        /// IAsyncResult is null in synchronous mode, which then calls GetResponse directly.
        /// </summary>
        public override void DoRespond( params object[] response ) {
            if( response[0] is Exception ) {
                var ex = response[0] as Exception;
                error = ex.Message;
            } else {
                var request = response[0] as HttpWebRequest;
                var result = response[1] as IAsyncResult;
                HttpWebResponse webResponse = null;

                try{
                if( result != null ) {
                    webResponse = request.EndGetResponse( result ) as HttpWebResponse;
                } else {
                    webResponse = request.GetResponse() as HttpWebResponse;
                }
                } catch(WebException e) {
                    // A protocol error, such as a 404 or 500 status, still carries a response, so
                    // its status, headers and body are read below while error keeps the message.
                    // Any other failure leaves only error set.
                    if( e.Status == WebExceptionStatus.ProtocolError ) {
                        webResponse = e.Response as HttpWebResponse;
                        // Not a bug, server error also have headers.
                    }
                    error = e.Message;
                }

                if( webResponse != null ) {
                    // Stored as the enum name, such as "OK" or "NotFound", not as the number.
                    statusCode = webResponse.StatusCode.ToString();

                    // Record response headers.
                    foreach( string header in webResponse.Headers.AllKeys ) {
                        respHeaders[header] = webResponse.Headers.Get( header );
                    }

                    // Get content body.
                    using( var reader = new StreamReader( webResponse.GetResponseStream() ) ) {
                        respText = reader.ReadToEnd();
                    }

                    // Record cookies.
                    if( webResponse.Cookies != null ) {
                        // Cookies parsed from Set-Cookie are merged into the shared store under
                        // the host of the final url.
                        CWebCommon.SetCookies( url, webResponse.Cookies );
                    }
                }

            }
            OnComplete();
        }

    }

    /// <summary>
    /// WWW interface.
    /// Suggested.
    /// </summary>
    public class CHttpImp_WWW : CHttpImp {

        /// <summary>
        /// Set by the timer handler. DoRespond treats the request as timed out when this is set or
        /// WWW has not finished.
        /// </summary>
        bool hasTimedOut;

        public CHttpImp_WWW() {
        }

        public override void DoRequest() {
            string cookie = CWebCommon.GetCookieHeader( url );
            if( cookie != string.Empty ) {
               // Cookies stored for the host are sent as an explicit Cookie header.
               headers["Cookie"] = cookie;
            }

            WWWForm postObj = null;
            // POST sends string values as form fields and byte arrays as binary form data; values
            // of any other type are skipped.
            if( method.ToUpper() == "POST" ) {
                postObj = new WWWForm();
                if( data != null ) {
                    foreach( var kv in data ) {
                        if( kv.Value is string ) {
                            postObj.AddField( kv.Key, kv.Value as string );
                        } else if( kv.Value is byte[] ) {
                            postObj.AddBinaryData( kv.Key, kv.Value as byte[] );
                        }
                    }
                }
            } else if( data != null ) {
                foreach( var kv in data ) {
                    // Non-POST appends each string value to url, escaped, picking '?' or '&' for
                    // each field in turn. For example, "a/b" with x=1 and y=2 becomes
                    // "a/b?x=1&y=2".
                    if( kv.Value is string ) url += ( url.IndexOf( "?" ) == -1 ? "?" : "&" ) + kv.Key + "=" + WWW.EscapeURL( (string)kv.Value );
                }
            }

            // A null post body makes WWW send a GET, and postObj.data makes it a POST. The headers
            // are copied into a Hashtable, the form this constructor takes.
            WWW www = postObj == null ? 
                new WWW( url, null, new Hashtable( headers ) ) : new WWW( url, postObj.data, new Hashtable( headers ) );

            // Started in both modes. On firing it disposes the WWW and marks the timeout.
            StartTimer( new Action( () => {
                www.Dispose();
                hasTimedOut = true;
            } ) );

            if( async ) {
                // Async mode waits in a coroutine run by the CHttp instance, so DoRespond and the
                // callback run on Unity's main thread.
                CHttp.Instance.StartCoroutine( _AsyncRequest( www ) );
            } else {
                // Synchronous mode spins until WWW finishes or the timer sets hasTimedOut.
                while( !hasTimedOut && !www.isDone ) { }
                DoRespond( www );
            }
        }

        private System.Collections.IEnumerator _AsyncRequest( WWW www ) {
            yield return www;
            DoRespond( www );
        }

        public override void DoRespond( params object[] response ) {
            WWW www = response[0] as WWW;
            // Results are read only if the timer has not fired and WWW has finished; anything else
            // is reported as "Timeout".
            if( !hasTimedOut && www.isDone ) {

                // Read response headers.
                respHeaders = www.responseHeaders;
                // TryGetValue writes null into statusCode when STATUS is absent.
                respHeaders.TryGetValue( "STATUS", out statusCode );

                try {
                    // WWW reports failure as a non-empty error string; in that case the body
                    // fields are cleared.
                    if( !string.IsNullOrEmpty( www.error ) ) {
                        respBytes = null;
                        respText = string.Empty;
                        error = www.error;
                    } else {
                        respBytes = www.bytes;
                        respText = www.text;
                        error = string.Empty;
                    }

                    if( respHeaders.ContainsKey( "SET-COOKIE" ) ) {
                        CookieContainer c = new CookieContainer();
                        Uri uri =  new Uri( url );
                        // CookieContainer parses the header against the request url, applying
                        // domain and path rules, before the result is merged into the shared store
                        // for that host.
                        c.SetCookies( uri, respHeaders["SET-COOKIE"] );
                        CWebCommon.SetCookies( url, c.GetCookies( uri ) );
                    }

                } catch( Exception e ) {
                    // Any failure while reading the body or parsing cookies is recorded as the
                    // error, and the request still completes.
                    error = e.Message;
                }
            } else {
                error = "Timeout";
            }
            OnComplete();
        }

    }

    /// <summary>
    /// Web request to the outer world. Only works in browser.
    /// Shall works in any platforms but can only connect to the same origin.
    /// </summary>
    public class CHttpImp_Browser : CHttpImp {

        /// <summary>
        /// Pending browser requests keyed by a GUID. An entry is removed when its reply arrives or
        /// when its timer fires, and a message that comes later for that ID is ignored.
        /// </summary>
        static Dictionary<string, CHttpImp_Browser> requestList = new Dictionary<string,CHttpImp_Browser>();

        public CHttpImp_Browser() {
        }

        public override void DoRequest() {
            if( !Application.isWebPlayer ) {
                // Outside the web player the request completes at once with this message, and no
                // timer is started.
                DoRespond( "Request failed. CHttpImp_Browser only works in browser." );
                return;
            }
            CHttp.Create(); // Make sure CHttp exists. It should be instantiated in browser plugin.
            string requestID = Guid.NewGuid().ToString();
            requestList.Add( requestID, this );

            // Make asynchrous request and send response message back to Unity3D.
            string asyncString = async ? "true" : "false";
            // Each value is JSON-serialized, so strings enter the script as quoted, escaped
            // literals; the doubled braces are literal braces for string.Format. The complete
            // handler runs on success and failure alike and sends back the status, the raw header
            // text and the body with the request ID.
            string script = string.Format( @"
                $.ajax({{
                    url: {0}, type: {1}, headers: {2}, data: {3}, async: {4}, timeout: {5},
                    complete: function ( xhr ) {{
                        u.getUnity().SendMessage( '#Daemon', 'OnRecvBrowserMsg', JSON.stringify({{
                            requestID: '{6}',
                            status: xhr.status,
                            header: xhr.getAllResponseHeaders(),
                            text: xhr.responseText
                        }}) );
                    }}
                }});
            ", MiniJSON.Json.Serialize(url), MiniJSON.Json.Serialize(method), MiniJSON.Json.Serialize(headers), MiniJSON.Json.Serialize(data), asyncString, timeout, requestID );

            // On timeout it reports "Timeout" and forgets the ID, so a late reply from the page is
            // dropped.
            StartTimer( new Action( () => {
                DoRespond( "Timeout" );
                requestList.Remove( requestID );
            } ) );

            Application.ExternalEval( script );
        }

        public static void OnRecvBrowserMsg( string msg ) {
            CJsonValue json = new CJsonValue( msg );
            // A reply whose ID is no longer in requestList is ignored.
            string requestID = json.Get<string>( "requestID" );
            if( requestList.ContainsKey( requestID ) ) {
                requestList[requestID].DoRespond( json );
                requestList.Remove( requestID );
            }
        }

        public override void DoRespond( params object[] response ) {
            if( response[0] is CJsonValue ) {
                CJsonValue json = response[0] as CJsonValue;
                // The status is read as an int and stored as decimal text, so 200 becomes "200",
                // and a missing status gives "0".
                statusCode = json.Get<int>( "status" ).ToString();
                respText = json.Get<string>( "text" );
                string headers = json.Get<string>( "header" );
                // getAllResponseHeaders returns CRLF-separated "Name: value" lines, and each is
                // split at its first colon and trimmed. For example, "Content-Type: text/html;
                // charset=utf-8" gives the key Content-Type and the value "text/html;
                // charset=utf-8".
                string[] headerLines = headers.Split( new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries );
                foreach( string header in headerLines ) {
                    // IndexOf gives -1 when a line has no colon; adding 1 turns that into 0, which
                    // the check skips.
                    int index = header.IndexOf( ':' ) + 1;
                    if( index > 0 ) {
                        respHeaders.Add( header.Substring( 0, index - 1 ).Trim(), header.Substring( index ).Trim() );
                    }
                }
            } else if( response[0] is string ) {
                // A string argument is an error message, either from the non-browser path or from
                // the timer.
                error = response[0] as string;
            }

            OnComplete();
        }
    }

    // CHttpImp for using resource loader.
    public class CHttpImpWwwLoader : CHttpImp {

        /// <summary>
        /// Passes the request to the pooled web loader. Cookies for the host go into headers, url
        /// becomes the base url, and data is posted only for POST; for other methods data is not
        /// added to the url. No timer is started here, so the timeout field is not applied.
        /// </summary>
        public override void DoRequest() {
            
            string cookie = CWebCommon.GetCookieHeader( url );
            if( cookie != string.Empty ) {
                headers["Cookie"] = cookie;
            }

            var loader = CasualLib.WebLoader<WwwWrapperLoader, WwwWrapper, WebLoaderPoolProxy>.Create();

            loader.Setup.Headers = headers;
            loader.Setup.BaseUrl = url;

            loader.AddExceptionHandler<UIWwwLoaderManualRetry>();

            if( method.ToUpper() == "POST" ) {
                loader.Setup.Post = data;
            }

            loader.OnLoadedFinish += OnLoadedFinish;
            loader.Ready();
        }

        void OnLoadedFinish( WwwWrapper wrapper ) {
            // The wrapper's Request is the WWW read in DoRespond.
            DoRespond( wrapper.Request );
        }

        public override void DoRespond( params object[] response ) {
            WWW www = response[0] as WWW;

            // Read response headers.
            respHeaders = www.responseHeaders;
            // TryGetValue writes null into statusCode when STATUS is absent.
            respHeaders.TryGetValue( "STATUS", out statusCode );

            respBytes = www.bytes;
            respText = www.text;
            error = string.Empty;

            if( respHeaders.ContainsKey( "SET-COOKIE" ) ) {
                CookieContainer c = new CookieContainer();
                Uri uri = new Uri( url );
                // Set-Cookie is parsed against the request url, then merged into the shared store
                // for that host.
                c.SetCookies( uri, respHeaders["SET-COOKIE"] );
                CWebCommon.SetCookies( url, c.GetCookies( uri ) );
            }
            
            OnComplete();
        }

    }
}

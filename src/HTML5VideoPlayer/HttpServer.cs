/*
 * Serves files from a folder over HTTP on the loopback interface. Start binds a port the system
 * picks and runs an accept loop on a background thread, and each accepted connection gets its own
 * background thread running Serve. Serve parses one request with the ParseRequest state machine.
 * It then fills a response from a file through Respond, or from an error page through SetError,
 * writes it with SendResponse and closes the connection. The response struct carries the open file
 * stream from Respond to SendResponse, which disposes it.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Threading;

namespace HTML5VideoPlayer
{
	public struct HTTPRequestStruct
	{
		public String Method;
		public String URL;
		public String Version;
		/// <summary>
		/// Query parameters, decoded with WebUtility.UrlDecode, so '+' becomes a space; a repeated
		/// name keeps its last value.
		/// </summary>
		public Hashtable Args;
		public bool Execute;
		/// <summary>
		/// Keyed case-insensitively; a repeated header keeps its last value.
		/// </summary>
		public Hashtable Headers;
		/// <summary>
		/// Taken from Content-Length, or 0 when that header is absent.
		/// </summary>
		public int BodySize;
		public byte[] BodyData;
	}

	public struct HTTPResponseStruct
	{
		public int status;
		public string version;
		public Hashtable Headers;
		public int BodySize;
		public byte[] BodyData;
		/// <summary>
		/// When set, SendResponse streams the body from this file and disposes it, and BodyData is
		/// not used.
		/// </summary>
		public FileStream fs;
	}

	enum RState
	{
		/// <summary>
		/// Parse phases in the order a request is read; ParseRequest returns OK only after the
		/// whole body has arrived, and any other value marks an incomplete or invalid request.
		/// </summary>
		METHOD, URL, URLPARM, URLVALUE, VERSION, HEADERKEY, HEADERVALUE, BODY, OK
	}

	enum RespState
	{
		/// <summary>
		/// Values are the HTTP status codes that are sent; SendResponse turns each name into the
		/// reason phrase, so NOT_FOUND becomes "NOT FOUND".
		/// </summary>
		OK = 200,
		BAD_REQUEST = 400,
		NOT_FOUND = 404
	}

	/// <summary>
	/// Serves the files under RootFolder on 127.0.0.1 for the album preview. Each connection is
	/// served on its own thread and answers one request (Connection: close).
	/// </summary>
	class HttpServer
	{
		TcpListener listener;
		public string RootFolder;

		public HttpServer(string rootFolder)
		{
			RootFolder = rootFolder;
		}

		/// <summary>
		/// The port the system gave at Start.
		/// </summary>
		public int Port
		{
			// Valid only after Start, because listener is created there.
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			// Port 0 lets the system pick a free port, which is read back through Port.
			listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Thread thread = new Thread(Listen);
			// A background thread does not keep the process alive when the app exits.
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		void Listen()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					Thread thread = new Thread(() => Serve(client));
					thread.IsBackground = true;
					thread.Start();
				}
			}
			catch (SocketException)
			{
				// Stop closes the listener, which ends the loop.
			}
		}

		void Serve(TcpClient client)
		{
			try
			{
				using (client)
				using (NetworkStream stream = client.GetStream())
				{
					HTTPRequestStruct request;
					HTTPResponseStruct response = new HTTPResponseStruct();
					response.version = "HTTP/1.1";
					response.Headers = new Hashtable();
					// The BufferedStream makes ParseRequest's byte-by-byte reads cheap; the reply
					// goes to the raw stream because nothing is written through the buffer.
					if (ParseRequest(new BufferedStream(stream), out request) == RState.OK)
					{
						Respond(request, ref response);
					}
					else
					{
						SetError(ref response, RespState.BAD_REQUEST);
					}
					// Both branches reach this call, so a failed parse still gets a 400 reply
					// before the connection is disposed.
					SendResponse(stream, response);
				}
			}
			catch (IOException)
			{
				// The browser closed the connection first.
			}
		}

		/// <summary>
		/// Walks the request through RState in order and returns the state it stopped in: OK when
		/// the request was whole.
		/// </summary>
		internal static RState ParseRequest(Stream stream, out HTTPRequestStruct request)
		{
			request = new HTTPRequestStruct();
			request.Args = new Hashtable();
			request.Headers = new Hashtable(StringComparer.OrdinalIgnoreCase);
			RState state = RState.METHOD;
			StringBuilder token = new StringBuilder();
			string key = "";
			while (state != RState.BODY)
			{
				int b = stream.ReadByte();
				if (b < 0)
				{
					// This returns the state reached at the end of the stream, which is never OK
					// here, so Serve answers 400.
					return state;
				}
				char c = (char)b;
				// Carriage returns are dropped in every state, so lines ending in CRLF or in a
				// bare LF parse the same.
				if (c == '\r')
				{
					continue;
				}
				switch (state)
				{
					case RState.METHOD:
						if (c == ' ')
						{
							request.Method = token.ToString();
							state = RState.URL;
							token.Clear();
						}
						else
						{
							token.Append(c);
						}
						break;
					case RState.URL:
						if (c == '?' || c == ' ')
						{
							// The path uses Uri.UnescapeDataString, which leaves '+' as it is,
							// unlike the query values. For "GET /a%20b.html?x=1&y=2 HTTP/1.1" this
							// gives URL "/a b.html", then Args x="1" and y="2", and Version
							// "HTTP/1.1".
							request.URL = Uri.UnescapeDataString(token.ToString());
							state = (c == '?') ? RState.URLPARM : RState.VERSION;
							token.Clear();
						}
						else
						{
							token.Append(c);
						}
						break;
					case RState.URLPARM:
						if (c == '=')
						{
							key = WebUtility.UrlDecode(token.ToString());
							state = RState.URLVALUE;
							token.Clear();
						}
						else if (c == ' ')
						{
							// A parameter name with no '=' before the space is dropped, not
							// stored.
							state = RState.VERSION;
							token.Clear();
						}
						else
						{
							token.Append(c);
						}
						break;
					case RState.URLVALUE:
						if (c == '&' || c == ' ')
						{
							request.Args[key] = WebUtility.UrlDecode(token.ToString());
							state = (c == '&') ? RState.URLPARM : RState.VERSION;
							token.Clear();
						}
						else
						{
							token.Append(c);
						}
						break;
					case RState.VERSION:
						if (c == '\n')
						{
							request.Version = token.ToString();
							state = RState.HEADERKEY;
							token.Clear();
						}
						else
						{
							token.Append(c);
						}
						break;
					case RState.HEADERKEY:
						// Any line break in this state ends the headers, including after a key
						// with no colon, whose text is discarded.
						if (c == '\n')
						{
							// An empty line ends the headers.
							state = RState.BODY;
						}
						else if (c == ':')
						{
							key = token.ToString();
							state = RState.HEADERVALUE;
							token.Clear();
						}
						else
						{
							token.Append(c);
						}
						break;
					case RState.HEADERVALUE:
						if (c == '\n')
						{
							request.Headers[key] = token.ToString().Trim();
							state = RState.HEADERKEY;
							token.Clear();
						}
						else
						{
							token.Append(c);
						}
						break;
				}
			}

			// A missing Content-Length leaves BodySize 0 and gives an empty body array; a value
			// that is not a number, or is negative, stops with BODY.
			string length = request.Headers["Content-Length"] as string;
			if (length != null && (!int.TryParse(length, out request.BodySize) || request.BodySize < 0))
			{
				return RState.BODY;
			}
			request.BodyData = new byte[request.BodySize];
			int read = 0;
			while (read < request.BodySize)
			{
				// Read may return fewer bytes than asked for, so this loops; an early end of
				// stream stops with BODY.
				int n = stream.Read(request.BodyData, read, request.BodySize - read);
				if (n <= 0)
				{
					return RState.BODY;
				}
				read += n;
			}
			return RState.OK;
		}

		/// <summary>
		/// Opens the file that the URL names under RootFolder ("/" gives index.html); a missing file
		/// or a path that leaves the root is NOT_FOUND.
		/// </summary>
		void Respond(HTTPRequestStruct request, ref HTTPResponseStruct response)
		{
			// The trailing separator makes the prefix check below reject a sibling folder such as
			// root2 next to root.
			string root = Path.GetFullPath(RootFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string path = request.URL.TrimStart('/');
			if (path == "" || path.EndsWith("/"))
			{
				path += "index.html";
			}
			// GetFullPath collapses "..", so for the root C:\site\ the URL /../x.html becomes
			// C:\x.html, fails the prefix test and gets 404.
			string fullPath = Path.GetFullPath(Path.Combine(root, path));
			if (!fullPath.StartsWith(root) || !File.Exists(fullPath))
			{
				SetError(ref response, RespState.NOT_FOUND);
				return;
			}
			response.status = (int)RespState.OK;
			// The stream is left open here, and SendResponse disposes it after copying.
			response.fs = File.OpenRead(fullPath);
			response.BodySize = (int)response.fs.Length;
			// Other extensions get no Content-Type header.
			switch (Path.GetExtension(fullPath).ToLower())
			{
				case ".html": response.Headers["Content-Type"] = "text/html; charset=utf-8"; break;
				case ".jpg": response.Headers["Content-Type"] = "image/jpeg"; break;
				case ".png": response.Headers["Content-Type"] = "image/png"; break;
				case ".css": response.Headers["Content-Type"] = "text/css"; break;
				case ".js": response.Headers["Content-Type"] = "application/javascript"; break;
			}
		}

		static void SetError(ref HTTPResponseStruct response, RespState status)
		{
			response.status = (int)status;
			// For NOT_FOUND the page shows "404 NOT_FOUND"; the enum name keeps its underscore
			// here, unlike the status line.
			response.BodyData = Encoding.UTF8.GetBytes("<html><body><h1>" + (int)status + " " + status + "</h1></body></html>");
			response.BodySize = response.BodyData.Length;
			response.Headers["Content-Type"] = "text/html; charset=utf-8";
		}

		static void SendResponse(Stream stream, HTTPResponseStruct response)
		{
			StringBuilder head = new StringBuilder();
			head.Append(response.version + " " + response.status + " " + ((RespState)response.status).ToString().Replace('_', ' ') + "\r\n");
			foreach (DictionaryEntry header in response.Headers)
			{
				head.Append(header.Key + ": " + header.Value + "\r\n");
			}
			// Content-Length and Connection are appended after the other headers, so Headers
			// should not carry them or they would be sent twice.
			head.Append("Content-Length: " + response.BodySize + "\r\nConnection: close\r\n\r\n");
			byte[] headBytes = Encoding.ASCII.GetBytes(head.ToString());
			stream.Write(headBytes, 0, headBytes.Length);
			if (response.fs != null)
			{
				using (response.fs)
				{
					response.fs.CopyTo(stream);
				}
			}
			else
			{
				stream.Write(response.BodyData, 0, response.BodySize);
			}
		}
	}
}

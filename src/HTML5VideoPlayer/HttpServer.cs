using System;
using System.Collections;
using System.Net.Sockets;
using System.IO;

namespace HTML5VideoPlayer
{
	/// <summary>
	/// Args and Headers stay null until they are assigned, since a struct's default leaves
	/// reference fields null.
	/// </summary>
	public struct HTTPRequestStruct
	{
		public String Method;
		public String URL;
		public String Version;
		public Hashtable Args;
		public bool Execute;
		public Hashtable Headers;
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
		public FileStream fs;
	}

	enum RState
	{
		METHOD, URL, URLPARM, URLVALUE, VERSION, HEADERKEY, HEADERVALUE, BODY, OK
	}

	enum RespState
	{
		/// <summary>
		/// The values equal the HTTP status codes, so they can be sent as numbers directly.
		/// </summary>
		OK = 200,
		BAD_REQUEST = 400,
		NOT_FOUND = 404
	}
}

/*
 * Starts an HttpServer on an album subfolder that has a file beside it outside the root, then
 * sends raw HTTP text over TCP and checks status lines, headers and body. ParseRequest is also
 * tested on its own with an in-memory stream. Each test starts its own server and folder and
 * removes both in Dispose.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace HTML5VideoPlayer.Tests
{
	public class HttpServerTests : IDisposable
	{
		readonly string folder = Path.Combine(Path.GetTempPath(), "servertest-" + Guid.NewGuid().ToString("N"));
		readonly HttpServer server;

		public HttpServerTests()
		{
			Directory.CreateDirectory(Path.Combine(folder, "album"));
			File.WriteAllText(Path.Combine(folder, "album", "index.html"), "<h1>Album</h1>");
			// This file sits one level above the served root, so "/../secret.txt" tests that a
			// path leaving the root is refused.
			File.WriteAllText(Path.Combine(folder, "secret.txt"), "outside the root");
			server = new HttpServer(Path.Combine(folder, "album"));
			server.Start();
		}

		public void Dispose()
		{
			server.Stop();
			Directory.Delete(folder, true);
		}

		string Send(string request)
		{
			using (TcpClient client = new TcpClient("127.0.0.1", server.Port))
			{
				byte[] bytes = Encoding.ASCII.GetBytes(request);
				client.GetStream().Write(bytes, 0, bytes.Length);
				// Closing the sending side gives the server end-of-stream on the request;
				// ReadToEnd then reads until the server closes the connection.
				client.Client.Shutdown(SocketShutdown.Send);
				return new StreamReader(client.GetStream()).ReadToEnd();
			}
		}

		[Fact]
		public void ServesIndexForRoot()
		{
			string response = Send("GET / HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
			Assert.StartsWith("HTTP/1.1 200 ", response);
			Assert.Contains("Content-Type: text/html", response);
			Assert.EndsWith("\r\n\r\n<h1>Album</h1>", response);
		}

		[Fact]
		public void MissingFileAndPathLeavingRootAnswer404()
		{
			Assert.StartsWith("HTTP/1.1 404 ", Send("GET /images/9.jpg HTTP/1.1\r\n\r\n"));
			Assert.StartsWith("HTTP/1.1 404 ", Send("GET /../secret.txt HTTP/1.1\r\n\r\n"));
		}

		[Fact]
		public void RequestEndingBeforeHeadersAnswers400()
		{
			// The headers lack the closing blank line, so the request ends before they are
			// complete.
			Assert.StartsWith("HTTP/1.1 400 ", Send("GET / HTTP/1.1\r\nHost: 127.0.0.1\r\n"));
		}

		[Fact]
		public void ParsesQueryIntoArgsAndBodyIntoBodyData()
		{
			byte[] bytes = Encoding.ASCII.GetBytes("POST /form?name=my+album&page=2 HTTP/1.1\r\nContent-Length: 5\r\n\r\nhello");
			HTTPRequestStruct request;
			// The query is split off the URL, "+" is decoded to a space, and Content-Length 5
			// gives five valid bytes in BodyData.
			Assert.Equal(RState.OK, HttpServer.ParseRequest(new MemoryStream(bytes), out request));
			Assert.Equal("/form", request.URL);
			Assert.Equal("my album", request.Args["name"]);
			Assert.Equal("2", request.Args["page"]);
			Assert.Equal("hello", Encoding.ASCII.GetString(request.BodyData, 0, request.BodySize));
		}
	}
}

// Stand-in for the game's web back end (a PHP page over MySQL) and for the search engine home page
// that the scripts fetch to check the connection. It listens on 127.0.0.1 only, on the port its
// argument gives, and is used as the http_proxy (http_proxy=http://127.0.0.1:PORT). Any GET answers
// 200, a .png path gets the blank placeholder bos.png, and the POST commands answer from the data
// files beside the program: one entry a line, fields separated by tabs, each field sent followed by
// "</NEXT>".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace server
{
	public static class Program
	{
		public static void Main (string[] args)
		{
			var listener = new TcpListener (IPAddress.Loopback, int.Parse (args [0]));
			listener.Start ();
			Console.WriteLine ("back end on 127.0.0.1:" + args [0]);
			while (true) {
				TcpClient client = listener.AcceptTcpClient ();
				Task.Run (() => Answer (client));
			}
		}

		static void Answer (TcpClient client)
		{
			using (client) {
				NetworkStream stream = client.GetStream ();
				var head = new StringBuilder ();
				while (!head.ToString ().EndsWith ("\r\n\r\n")) {
					int b = stream.ReadByte ();
					if (b < 0) return;
					head.Append ((char)b);
				}
				string[] lines = head.ToString ().Split ("\r\n");
				string[] request = lines [0].Split (' ');
				string lengthLine = lines.FirstOrDefault (l => l.StartsWith ("Content-Length:", StringComparison.OrdinalIgnoreCase));
				var body = new byte[lengthLine == null ? 0 : int.Parse (lengthLine.Substring (15).Trim ())];
				for (int read = 0; read < body.Length;) read += stream.Read (body, read, body.Length - read);

				byte[] answer;
				string type = "text/html";
				if (request [0] == "POST") {
					var form = Encoding.UTF8.GetString (body).Split ('&').Select (p => p.Split ('='))
						.ToDictionary (p => WebUtility.UrlDecode (p [0]), p => p.Length > 1 ? WebUtility.UrlDecode (p [1]) : "");
					string file = form.GetValueOrDefault ("komut") == "veriCekme" ? "teklifler.tsv"
						: form.GetValueOrDefault ("komutDigerOyunlarim") == "veriCekme1" ? "oyunlar.tsv" : null;
					answer = Encoding.UTF8.GetBytes (file == null ? "" : Entries (file));
				} else if (request [1].Split ('?') [0].EndsWith (".png")) {
					answer = File.ReadAllBytes (Path.Combine (AppContext.BaseDirectory, "bos.png"));
					type = "image/png";
				} else {
					answer = Encoding.UTF8.GetBytes ("<html><body></body></html>");
				}
				byte[] header = Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Type: " + type + "\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write (header, 0, header.Length);
				stream.Write (answer, 0, answer.Length);
			}
		}

		static string Entries (string file)
		{
			return string.Concat (File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, file)).Where (l => l.Trim () != "")
				.SelectMany (l => l.Split ('\t')).Select (field => field.Trim () + "</NEXT>"));
		}
	}
}

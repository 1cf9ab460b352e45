using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;

namespace Spire.Web.Tests
{
	/// <summary>
	/// Runs the test pages in Site/ through the full ASP.NET pipeline, in the site's own domain.
	/// </summary>
	public class Site : MarshalByRefObject
	{
		public const string Chrome = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
		public const string InternetExplorer = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1)";
		public static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Site");
		private static Site m_Host;

		/// <summary>
		/// The site's host, started on first use with the test assemblies in Site/bin.
		/// </summary>
		public static Site Host
		{
			get
			{
				lock (Folder)
				{
					if (m_Host == null)
					{
						Directory.CreateDirectory(Path.Combine(Folder, "bin"));
						foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
						{
							File.Copy(dll, Path.Combine(Folder, "bin", Path.GetFileName(dll)), true);
						}
						m_Host = (Site)ApplicationHost.CreateApplicationHost(typeof(Site), "/", Folder);
					}
					return m_Host;
				}
			}
		}

		/// <summary>
		/// Renders page?query for the given User-Agent and returns the response body.
		/// </summary>
		public string Get(string page, string query, string userAgent = Chrome)
		{
			StringWriter writer = new StringWriter();
			HttpRuntime.ProcessRequest(new Request(page, query, writer, userAgent));
			return writer.ToString();
		}

		/// <summary>
		/// The paths a FlashDirectory resolves for url on a page that has served a request:
		/// FlashFileName, MapPath, OSPath and WebPath.
		/// </summary>
		public string[] MapFlashDirectory(string url)
		{
			Page page = new Page();
			page.ProcessRequest(new HttpContext(new Request("canvas.aspx", "", new StringWriter(), Chrome)));
			FlashDirectory fd = new FlashDirectory(page, url, "SpireFlashTemp/", "movie.swf");
			return new string[] { fd.FlashFileName, fd.MapPath, fd.OSPath, fd.WebPath };
		}

		private class Request : SimpleWorkerRequest
		{
			private readonly string m_UserAgent;

			public Request(string page, string query, TextWriter output, string userAgent) : base(page, query, output)
			{
				m_UserAgent = userAgent;
			}

			public override string GetKnownRequestHeader(int index)
			{
				return index == HeaderUserAgent ? m_UserAgent : base.GetKnownRequestHeader(index);
			}
		}
	}
}

/*
 * Serves each request with a new UID02201AUI: OnInit with the context, then Process, then Render
 * as HTML into the response, in that order. The writer is flushed at the end so buffered markup
 * reaches the response.
 */
using System.Web;
using System.Web.UI;

namespace Ixlelin.UserPanel
{
	/// <summary>The ASP.NET entry of UID02201A (web.config maps UID02201A.aspx to it).</summary>
	public class UID02201AHandler : IHttpHandler
	{
		public bool IsReusable { get { return false; } }

		public void ProcessRequest(HttpContext objHttpContext)
		{
			UID02201AUI objAction = new UID02201AUI();
			objAction.OnInit(objHttpContext);
			objAction.Process();
			objHttpContext.Response.ContentType = "text/html";
			HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
			objAction.Render(objTextWriter);
			objTextWriter.Flush();
		}
	}
}

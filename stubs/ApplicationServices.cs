// Stands in for the CAD host's application services: one open drawing and a help viewer that
// does nothing.
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZwSoft.ZwCAD.ApplicationServices
{
	public static class Application
	{
		public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

		public static void InvokeHelp(string helpFile, string topic)
		{
		}
	}

	public class DocumentCollection
	{
		public Document MdiActiveDocument { get; } = new Document();
	}

	public class Document
	{
		public Database Database { get; } = new Database();
	}
}

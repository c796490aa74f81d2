// Stand-in for the charity's photo upload service: stores the app's form and photo in a folder and answers with what it stored.
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class UploadServer
{
	static WebApplication app;

	// Starts the service on url (port 0 takes a free one), storing uploads under folder; returns the address it listens on.
	public static string Start(string url, string folder)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		app = builder.Build();
		app.Urls.Add(url);
		app.MapPost("/talrevex/wsapp/app/uploadfromapp", async (HttpRequest request) =>
		{
			IFormCollection form = await request.ReadFormAsync();
			string upload = Path.Combine(folder, Directory.CreateDirectory(folder).GetDirectories().Length + 1 + "");
			Directory.CreateDirectory(upload);
			StringBuilder stored = new StringBuilder();
			foreach (var field in form)
				stored.Append(field.Key + "=" + field.Value + "\n");
			foreach (IFormFile file in form.Files)
			{
				using (Stream output = File.Create(Path.Combine(upload, file.Name)))
					await file.CopyToAsync(output);
				stored.Append(file.Name + "=" + file.Length + " bytes\n");
			}
			File.WriteAllText(Path.Combine(upload, "fields.txt"), stored.ToString());
			return stored.ToString();
		});
		app.Start();
		return app.Urls.First();
	}

	public static void Main(string[] args)
	{
		string url = Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8085", args.Length > 1 ? args[1] : "uploads");
		System.Console.WriteLine("Upload service on " + url);
		app.WaitForShutdown();
	}
}

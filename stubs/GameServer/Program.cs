// Stand-in for the game's server: answers the version check and the ad request from its settings
// and serves the ad image. Settings are key=value arguments: port (8080), version (the latest,
// 1), message, upgrade_url, ad (an image file; none for no ad; a blank image when not given).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Threading;

GameServer.Start(args);
Console.WriteLine("game server stand-in listening");
Thread.Sleep(Timeout.Infinite);

public static class GameServer
{
	public static HttpListener Start(params string[] settings)
	{
		var given = settings.Select(s => s.Split('=', 2)).ToDictionary(s => s[0], s => s[1]);
		string Setting(string key, string fallback) => given.TryGetValue(key, out var value) ? value : fallback;
		string port = Setting("port", "8080"), message = Setting("message", "A new version is ready"), ad = Setting("ad", "");
		string upgradeUrl = Setting("upgrade_url", "http://127.0.0.1:" + port + "/tvgame/upgrade.apk");
		int latest = int.Parse(Setting("version", "1"));
		byte[] image = ad == "none" ? null : File.ReadAllBytes(ad == "" ? Path.Combine(AppContext.BaseDirectory, "blank.png") : ad);
		byte[] Json(bool result, string key, string url) => JsonSerializer.SerializeToUtf8Bytes(new Dictionary<string, string> { ["result"] = result ? "1" : "0", ["message"] = message, [key] = url });
		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				try
				{
					var context = listener.GetContext();
					var query = context.Request.QueryString;
					byte[] body = context.Request.Url.AbsolutePath switch
					{
						"/tvgame/get_game_version.php" => Json(int.TryParse(query["version_no"], out int version) && version < latest, "upgrade_url", upgradeUrl),
						"/tvgame/get_ad.php" => Json(image != null, "ad_url", image != null ? "http://127.0.0.1:" + port + "/tvgame/ad.png" : ""),
						"/tvgame/ad.png" => image,
						_ => null,
					};
					context.Response.StatusCode = body == null ? 404 : 200;
					context.Response.OutputStream.Write(body ?? new byte[0]);
					context.Response.Close();
				}
				catch (Exception)
				{
					// The listener was closed, or the client went away: the loop goes on or ends.
				}
			}
		}) { IsBackground = true }.Start();
		return listener;
	}
}

// Stand-in for Google's reverse geocoding: GET /maps/api/geocode/json?latlng=LAT,LNG&key=K on 127.0.0.1.
//
// Start: dotnet stubs/Geocode/bin/Debug/net10.0/GeocodeStandIn.dll --port 8091
//
// The address is made from the point itself (degrees, minutes and seconds with the hemisphere). Status as the
// program reads it: OK with one result; ZERO_RESULTS for coordinates outside -90..90 / -180..180; INVALID_REQUEST
// when latlng is missing or not two numbers; REQUEST_DENIED without a key.
using System;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Json;

namespace GeocodeStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8091;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            Console.WriteLine("Geocode stand-in on 127.0.0.1:" + port);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    int code = 200;
                    string body;
                    if (context.Request.Url.AbsolutePath.TrimEnd('/') != "/maps/api/geocode/json")
                    {
                        code = 404;
                        body = "{}";
                    }
                    else
                    {
                        body = Answer(context.Request.QueryString["latlng"], context.Request.QueryString["key"]);
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.StatusCode = code;
                    context.Response.ContentType = "application/json; charset=UTF-8";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        /// <summary>The JSON answer for one request.</summary>
        public static string Answer(string latlng, string key)
        {
            if (string.IsNullOrWhiteSpace(latlng))
            {
                return Status("INVALID_REQUEST", "Invalid request. Missing the 'latlng' parameter.");
            }
            string[] parts = latlng.Split(',');
            double lat, lng;
            if (parts.Length != 2
                || !double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
                || !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lng))
            {
                return Status("INVALID_REQUEST", "Invalid request. Invalid 'latlng' parameter.");
            }
            // Any non-blank key is accepted here, while Google answers REQUEST_DENIED for a key it
            // does not recognise.
            if (string.IsNullOrWhiteSpace(key))
            {
                return Status("REQUEST_DENIED", "You must use an API key to authenticate each request.");
            }
            if (lat < -90 || lat > 90 || lng < -180 || lng > 180)
            {
                return Status("ZERO_RESULTS", null);
            }
            string address = Dms(lat, "N", "S") + " " + Dms(lng, "E", "W");
            string placeId = "stand-in:" + lat.ToString("0.######", CultureInfo.InvariantCulture) + "," + lng.ToString("0.######", CultureInfo.InvariantCulture);
            // The answer always holds exactly one result, whose location is the requested point
            // itself, while Google can return several results, each with its own geometry and
            // types.
            return JsonSerializer.Serialize(new
            {
                results = new[]
                {
                    new
                    {
                        formatted_address = address,
                        geometry = new { location = new { lat = lat, lng = lng }, location_type = "GEOMETRIC_CENTER" },
                        place_id = placeId,
                        types = new[] { "plus_code" }
                    }
                },
                status = "OK"
            });
        }

        private static string Status(string status, string message)
        {
            if (message == null)
            {
                return JsonSerializer.Serialize(new { results = new object[0], status = status });
            }
            return JsonSerializer.Serialize(new { error_message = message, results = new object[0], status = status });
        }

        // 28.6139 -> 28°36'50.0"N
        private static string Dms(double value, string positive, string negative)
        {
            double abs = Math.Abs(value);
            int degrees = (int)abs;
            double minutesAll = (abs - degrees) * 60;
            int minutes = (int)minutesAll;
            double seconds = Math.Round((minutesAll - minutes) * 60, 1);
            if (seconds >= 60) { seconds = 0; minutes++; }
            if (minutes >= 60) { minutes = 0; degrees++; }
            return degrees + "°" + minutes.ToString("00") + "'" + seconds.ToString("00.0", CultureInfo.InvariantCulture) + "\"" + (value < 0 ? negative : positive);
        }
    }
}

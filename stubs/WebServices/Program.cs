// Stand-in for the education office's web services (SOAP 1.1, *.asmx) for this project.
//
// One small HTTP server on 127.0.0.1 answering the SOAP methods that the program's proxies call
// (SchoolAccounting.obreno*), from a data folder, and serving the files it names:
//
//   dotnet stubs/WebServices/bin/Release/net10.0/WebServices.dll --port 14360 --data <folder>
//
// It prints "listening on 127.0.0.1:<port>" when ready. Every POST is a SOAP call: the method is
// the first element in soap:Body, its arguments the child elements; Handlers maps each method
// to one function (add a service's methods there). A handler returns the result (string,
// string[] or null) or throws SoapFault, which is sent as a soap:Fault (HTTP 500) and reaches the
// program as a SoapException with that text. GET /files/<path> sends <data>/<path>.
//
// Data folder (the office's side):
//   SchoolAccountingBasicTables.zip       basic tables file (GetSettingUrl)
//   <orgId>/password                      the school's internet password (first line)
//   <orgId>/<orgId>.crt                   the school's certificate (GetOrgCertificateUrl)
//   <orgId>/docs/<fiscalYearId>/*.zip     vouchers files for the school (GetDocsUrls)
//   <orgId>/properties/*.zip              the school's assets file, newest first (GetSchoolPropertiesUrl)
//   delivered.txt                         written: "orgId fiscalYearId docNo" per voucher marked delivered
//   portal/<SchoolId>/<kind>-<n>.xml      written: each upload to the parents' and staff portal
//                                         (PortalWebService.asmx), decoded; kind StudentsBill
//                                         or EmployeesBill, n counting up from 1
// The portal's sign-in is not rebuilt: its uploads take the user and hashed password as given.
// GetSchoolCertificate is the licence check of school registration: the office's confirmation
// cannot be had here, so it always answers a new random code that matches no certificate.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Xml.Linq;

class SoapFault : Exception
{
    public SoapFault(string message) : base(message) { }
}

static class Program
{
    static string DataDir;
    static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    static readonly object WriteLock = new object();

    /// <summary>The SOAP methods, by name; each gets the call's arguments and the base URL of this server.</summary>
    static readonly Dictionary<string, Func<Call, object>> Handlers = new Dictionary<string, Func<Call, object>>
    {
        // AccountingWebService.asmx
        ["GetSettingUrl"] = c => { c.School(); return c.FileUrl("SchoolAccountingBasicTables.zip"); },
        ["GetOrgCertificateUrl"] = c => c.FileUrl(Path.Combine(c.School(), c.Arg("orgId") + ".crt")),
        ["GetSchoolCertificate"] = c => { c.School(); return "refused-" + Guid.NewGuid().ToString("N"); },
        ["GetDocsUrls"] = c =>
        {
            string dir = Path.Combine(c.School(), "docs", c.Arg("fiscalYearId"));
            return Directory.Exists(Path.Combine(DataDir, dir))
                ? Directory.GetFiles(Path.Combine(DataDir, dir), "*.zip").OrderBy(f => f, StringComparer.Ordinal)
                    .Select(f => c.FileUrl(Path.Combine(dir, Path.GetFileName(f)))).ToArray()
                : new string[0];
        },
        ["SetDocsAsDeliverd"] = c =>
        {
            var lines = c.Args("docNos").Select(n => c.Arg("orgId") + " " + c.Arg("fiscalYearId") + " " + n);
            lock (WriteLock) File.AppendAllLines(Path.Combine(DataDir, "delivered.txt"), lines);
            return null;
        },
        // PropertyWebService.asmx
        ["GetSchoolPropertiesUrl"] = c =>
        {
            string dir = Path.Combine(c.School(), "properties");
            if (!Directory.Exists(Path.Combine(DataDir, dir))) return null;
            string newest = Directory.GetFiles(Path.Combine(DataDir, dir), "*.zip").OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault();
            return newest == null ? null : c.FileUrl(Path.Combine(dir, Path.GetFileName(newest)));
        },
        // PortalWebService.asmx (the parents' and staff portal)
        ["UploadStudentsBill"] = c => c.KeepUpload("StudentsBill"),
        ["UploadEmployeesBill"] = c => c.KeepUpload("EmployeesBill"),
    };

    /// <summary>One SOAP call: its arguments and the address the client used.</summary>
    class Call
    {
        public XElement Body;
        public string BaseUrl;

        public string Arg(string name)
        {
            XElement e = Body.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            if (e == null) throw new SoapFault("argument " + name + " is missing");
            return e.Value;
        }

        public IEnumerable<string> Args(string name)
        {
            XElement e = Body.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            return e == null ? Enumerable.Empty<string>() : e.Elements().Select(x => x.Value);
        }

        /// <summary>Checks the school's code and internet password; returns the school's folder (relative).</summary>
        public string School()
        {
            string org = Arg("orgId");
            string file = Path.Combine(DataDir, org, "password");
            if (!long.TryParse(org, NumberStyles.None, CultureInfo.InvariantCulture, out _) || !File.Exists(file))
                throw new SoapFault("آموزشگاهي با کد " + org + " در پايگاه ثبت نشده است");
            if (!File.ReadLines(file).FirstOrDefault()?.Trim().Equals(Arg("password")) ?? true)
                throw new SoapFault("کلمه عبور پايگاه اينترنتي صحيح نمي باشد");
            return org;
        }

        /// <summary>Keeps a portal upload (xmlFile, base64) decoded in portal/<SchoolId>; answers as the portal does.</summary>
        public string KeepUpload(string kind)
        {
            string school = Arg("SchoolId");
            if (!long.TryParse(school, NumberStyles.None, CultureInfo.InvariantCulture, out _) || Arg("Username").Trim() == "")
                return "Invalid User";
            Arg("HashedPassword");
            byte[] xml = Convert.FromBase64String(Arg("xmlFile"));
            string dir = Path.Combine(DataDir, "portal", school);
            lock (WriteLock)
            {
                Directory.CreateDirectory(dir);
                int n = Directory.GetFiles(dir, kind + "-*.xml").Length + 1;
                File.WriteAllBytes(Path.Combine(dir, kind + "-" + n + ".xml"), xml);
            }
            return "Ok";
        }

        public string FileUrl(string relative)
        {
            if (!File.Exists(Path.Combine(DataDir, relative)))
                throw new SoapFault("فايل " + Path.GetFileName(relative) + " در پايگاه وجود ندارد");
            return BaseUrl + "files/" + string.Join("/", relative.Split(Path.DirectorySeparatorChar).Select(Uri.EscapeDataString));
        }
    }

    static int Main(string[] args)
    {
        int port = 14360;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1], CultureInfo.InvariantCulture); break;
                case "--data": DataDir = Path.GetFullPath(args[i + 1]); break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        if (DataDir == null)
        {
            Console.Error.WriteLine("usage: WebServices --port N --data <folder>");
            return 2;
        }
        Directory.CreateDirectory(DataDir);
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        Console.WriteLine("listening on 127.0.0.1:" + port);
        Console.Out.Flush();
        while (true)
        {
            HttpListenerContext ctx = listener.GetContext();
            System.Threading.ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
        }
    }

    static void Serve(HttpListenerContext ctx)
    {
        try
        {
            if (ctx.Request.HttpMethod == "GET" && ctx.Request.Url.AbsolutePath.StartsWith("/files/"))
                SendFile(ctx);
            else if (ctx.Request.HttpMethod == "POST")
                Answer(ctx);
            else
                Send(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex);
            try { ctx.Response.Abort(); } catch { }
        }
    }

    static void SendFile(HttpListenerContext ctx)
    {
        string relative = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.Substring("/files/".Length));
        string file = Path.GetFullPath(Path.Combine(DataDir, relative));
        if (!file.StartsWith(DataDir + Path.DirectorySeparatorChar) || !File.Exists(file))
            Send(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
        else
            Send(ctx, 200, "application/octet-stream", File.ReadAllBytes(file));
    }

    static void Answer(HttpListenerContext ctx)
    {
        XElement call;
        using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
            call = XDocument.Parse(reader.ReadToEnd()).Root.Element(Soap + "Body").Elements().First();
        string method = call.Name.LocalName;
        XNamespace ns = call.Name.Namespace;
        string body;
        try
        {
            if (!Handlers.TryGetValue(method, out var handler))
                throw new SoapFault("method " + method + " is not served");
            object result = handler(new Call { Body = call, BaseUrl = "http://" + ctx.Request.UserHostName + "/" });
            var response = new XElement(ns + (method + "Response"));
            if (result is string[] list)
                response.Add(new XElement(ns + (method + "Result"), list.Select(s => new XElement(ns + "string", s))));
            else if (result != null)
                response.Add(new XElement(ns + (method + "Result"), result.ToString()));
            body = response.ToString(SaveOptions.DisableFormatting);
        }
        catch (SoapFault fault)
        {
            body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(fault.Message) + "</faultstring></soap:Fault>";
            ctx.Response.StatusCode = 500;
        }
        string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" " +
            "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>" + body + "</soap:Body></soap:Envelope>";
        Send(ctx, ctx.Response.StatusCode, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope));
    }

    static void Send(HttpListenerContext ctx, int status, string type, byte[] data)
    {
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = data.Length;
        ctx.Response.OutputStream.Write(data, 0, data.Length);
        ctx.Response.Close();
    }
}

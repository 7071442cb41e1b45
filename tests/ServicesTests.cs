/*
 * Tests two services: MenuManager, which stores menu groups, menus and per-user menu rights in a
 * file, and DownLoader, which saves a URL to a file and is then polled through IsFinished. The
 * downloader test runs a local HttpListener. For a path ending in empty.zip it sends an empty
 * body; for any other path it sends a fixed 10000-byte body. Two static helpers pick an unused
 * loopback port and wait a bounded time for a download to finish.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using common;
using InternetManager;
using Xunit;

namespace SchoolAccounting.Tests
{
    public class ServicesTests
    {
        [Fact]
        public void MenuRightsAreKeptPerUserInThePackedFile()
        {
            MenuManager menus = new MenuManager(Path.Combine(TestUtil.TempFolder(), "menus.dat"));
            Assert.Equal(-1, menus.IndexOfMenu("ViewEvents"));   // no file yet
            menus.UpdateMenuGroup("OtherMenu", "ساير", "");
            menus.UpdateMenu("OtherMenu", "ViewEvents", "مشاهده وقايع", "", true);
            menus.UpdateMenu("OtherMenu", "CreateBackup", "ايجاد نسخه پشتيبان", "", false);
            // Ali gets rights to both menus. CreateBackup was added with the last argument false,
            // so GetMenus("ali") leaves it out, yet HasAccessToMenu still reports the right.
            menus.UpdateUserMenu("ali", "ViewEvents");
            menus.UpdateUserMenu("ali", "CreateBackup");
            menus.UpdateMenu("OtherMenu", "ViewEvents", "مشاهده وقايع صورت گرفته", "", true);   // same key: title replaced

            Assert.Equal(new[] { "ViewEvents" }, menus.GetMenus("ali").Select(m => m.Key).ToArray());   // IsMenu "0" left out
            Assert.Equal("مشاهده وقايع صورت گرفته", menus.GetMenus().First(m => m.Key == "ViewEvents").Title);
            Assert.True(menus.HasAccessToMenu("ali", "CreateBackup"));
            Assert.False(menus.HasAccessToMenu("reza", "CreateBackup"));
            Assert.True(menus.DeleteUserMenu("ali", "CreateBackup"));
            Assert.False(menus.HasAccessToMenu("ali", "CreateBackup"));
            // Both UpdateMenu calls and the title update name the same group, so only one group
            // exists.
            Assert.Single(menus.GetGroups());
        }

        [Fact]
        public void DownloaderWritesTheFileOrReportsTheFailedConnection()
        {
            // The byte values cycle 0..250 over 10000 bytes, so a shifted or truncated copy would
            // not compare equal.
            byte[] content = Enumerable.Range(0, 10000).Select(i => (byte)(i % 251)).ToArray();
            int port = FreePort();
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            AsyncCallback serve = null;
            // The callback re-arms BeginGetContext before answering. Without that, the listener
            // would accept only the first request, and the empty.zip download would never be
            // answered.
            serve = r =>
            {
                HttpListenerContext c = server.EndGetContext(r);
                server.BeginGetContext(serve, null);
                byte[] body = c.Request.Url.AbsolutePath.EndsWith("empty.zip") ? new byte[0] : content;
                // The length is set before the body is written. For empty.zip it is 0, and the
                // saved file is then expected to exist with no bytes.
                c.Response.ContentLength64 = body.Length;
                c.Response.OutputStream.Write(body, 0, body.Length);
                c.Response.Close();
            };
            server.BeginGetContext(serve, null);
            string file = Path.Combine(TestUtil.TempFolder(), "SchAccDocs-1.zip");
            DownLoader loader = new DownLoader();
            loader.StartDownload("http://127.0.0.1:" + port + "/SchAccDocs-1.zip", file);
            Wait(loader);
            Assert.False(loader.HasError);
            Assert.Equal(content.Length, loader.FileSize);
            Assert.Equal(content, File.ReadAllBytes(file));

            DownLoader empty = new DownLoader();
            empty.StartDownload("http://127.0.0.1:" + port + "/empty.zip", file + ".0");
            Wait(empty);
            server.Stop();
            Assert.False(empty.HasError);
            Assert.Empty(File.ReadAllBytes(file + ".0"));

            DownLoader failing = new DownLoader();
            // A second FreePort call gives a port with nothing listening, so the connection fails,
            // and the test expects error number 10.
            failing.StartDownload("http://127.0.0.1:" + FreePort() + "/none.zip", file + ".2");
            Wait(failing);
            Assert.True(failing.HasError);
            Assert.Equal(10, failing.errorNumber);
        }

        static void Wait(DownLoader loader)
        {
            // Polls at most 200 times at 50 ms, about ten seconds, and then fails the test if the
            // download still has not finished.
            for (int i = 0; i < 200 && !loader.IsFinished; i++)
                Thread.Sleep(50);
            Assert.True(loader.IsFinished);
        }

        static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port, and stopping the listener
            // releases it for the caller to reuse.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}

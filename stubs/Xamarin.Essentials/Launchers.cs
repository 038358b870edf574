// Stands in for Xamarin.Essentials' Launcher, Browser, Email, PhoneDialer, Map, Share and Vibration: the
// headless device prints what it would open, send, dial, show, share or do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class OpenFileRequest
    {
        public ReadOnlyFile File { get; set; }
    }

    public class ShareFileRequest
    {
        public string Title { get; set; }

        public ShareFile File { get; set; }
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string Uri { get; set; }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; } = new List<string>();

        public List<EmailAttachment> Attachments { get; set; } = new List<EmailAttachment>();
    }

    public class Placemark
    {
        public string Thoroughfare { get; set; }

        public string PostalCode { get; set; }

        public string Locality { get; set; }

        public string CountryName { get; set; }
    }

    public static class Launcher
    {
        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri));

        public static Task OpenAsync(Uri uri)
        {
            StandIn.Print("open " + uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(OpenFileRequest request)
        {
            StandIn.Print("open file " + request.File.FullPath);
            return Task.CompletedTask;
        }
    }

    public static class Browser
    {
        public static Task<bool> OpenAsync(string uri)
        {
            StandIn.Print("browse " + uri);
            return Task.FromResult(true);
        }
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            StandIn.Print($"compose e-mail to {string.Join(", ", message.To)}, subject '{message.Subject}', body '{message.Body}', "
                + $"attachments: {string.Join(", ", message.Attachments.Select(a => a.FullPath))}");
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            StandIn.Print("dial " + number);
        }
    }

    public static class Map
    {
        public static Task OpenAsync(Placemark placemark)
        {
            StandIn.Print($"show map at {placemark.Thoroughfare}, {placemark.PostalCode} {placemark.Locality}, {placemark.CountryName}");
            return Task.CompletedTask;
        }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareFileRequest request)
        {
            StandIn.Print($"share file {request.File.FullPath} ({request.Title})");
            return Task.CompletedTask;
        }

        public static Task RequestAsync(ShareTextRequest request)
        {
            StandIn.Print($"share '{request.Text ?? request.Uri}' ({request.Title})");
            return Task.CompletedTask;
        }
    }

    public static class Vibration
    {
        public static void Vibrate() => StandIn.Print("vibrate");
    }
}

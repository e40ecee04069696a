// Stand-in for the J# runtime library (vjslib): the java.net members that src/ calls,
// written on .NET's own classes (HttpClient for http and https, files for file: URLs).
using System;
using System.IO;
using System.Net.Http;

namespace java.net
{
  public class URL
  {
    private static readonly HttpClient client = new HttpClient();
    private readonly Uri uri;

    public URL(string spec)
    {
      if (!Uri.TryCreate(spec, UriKind.Absolute, out this.uri)
        || !spec.StartsWith(this.uri.Scheme + ":", StringComparison.OrdinalIgnoreCase))
        throw new java.io.IOException("no protocol: " + spec);
      if (this.uri.Scheme != "http" && this.uri.Scheme != "https" && this.uri.Scheme != "file")
        throw new java.io.IOException("unknown protocol: " + this.uri.Scheme);
    }

    // A missing page, a refused connection or a status that isn't success throws IOException.
    public java.io.InputStream openStream()
    {
      java.io.InputStream stream = new java.io.InputStream();
      stream.stream = java.io.IOException.wrap(() => this.uri.IsFile
        ? java.io.File.open(this.uri.LocalPath, FileMode.Open, FileAccess.Read)
        : client.GetAsync(this.uri).GetAwaiter().GetResult().EnsureSuccessStatusCode().Content.ReadAsStream());
      return stream;
    }
  }
}

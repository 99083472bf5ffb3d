/*
 * Runs the TLS validators of WindowsSocketEvents and clsWinSocketEvents in real handshakes against
 * a loopback server that presents a self-signed certificate from the test data folder. The tests
 * also call the validators directly with each policy error. Handshake turns a failed
 * authentication into false, so a test compares only booleans. The separator test draws a
 * MySeparator on a white background into a bitmap and checks which pixels are not white.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// The TLS certificate validators in a real handshake, and the separator's painted line.
public class TlsAndSeparatorTests
{
  /// <summary>
  /// Loaded once for all tests, with its password, from the data folder next to the test binaries.
  /// </summary>
  private static readonly X509Certificate2 SelfSigned = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "selfsigned.pfx"), "dalvator");

  // A TLS handshake on loopback against a server holding a self-signed certificate for localhost.
  private static bool Handshake(RemoteCertificateValidationCallback validator, string targetHost)
  {
    // Port 0 lets the system pick a free port, which the client reads back from LocalEndpoint.
    TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    listener.Start();
    Task server = Task.Run(() =>
    {
      // The server accepts one connection. Its authentication errors are caught because a rejected
      // certificate ends the server's side of the handshake with an exception that these tests
      // expect.
      using (TcpClient connection = listener.AcceptTcpClient())
      using (SslStream stream = new SslStream(connection.GetStream()))
      {
        try { stream.AuthenticateAsServer(SelfSigned, false, SslProtocols.Tls12, false); }
        catch (Exception) { }
      }
    });
    try
    {
      using (TcpClient client = new TcpClient())
      {
        client.Connect(IPAddress.Loopback, ((IPEndPoint) listener.LocalEndpoint).Port);
        using (SslStream stream = new SslStream(client.GetStream(), false, validator))
        {
          // A validator that returns false makes AuthenticateAsClient throw
          // AuthenticationException, which the catch turns into false.
          stream.AuthenticateAsClient(targetHost, null, SslProtocols.Tls12, false);
          return stream.IsAuthenticated;
        }
      }
    }
    catch (AuthenticationException)
    {
      return false;
    }
    finally
    {
      listener.Stop();
      // Waiting on the server task keeps its connection from outliving the call.
      server.Wait();
    }
  }

  [Fact]
  public void ValidatorsAcceptASelfSignedPeerOnlyWithoutPeerVerification()
  {
    Assert.True(Handshake(new WindowsSocketEvents { _verifyPeer = false }.validateTLSCertificate, "localhost"));
    // With peer verification off, even a host name that does not match the certificate is
    // accepted.
    Assert.True(Handshake(new WindowsSocketEvents { _verifyPeer = false }.validateTLSCertificate, "other.example"));
    Assert.False(Handshake(new WindowsSocketEvents { _verifyPeer = true }.validateTLSCertificate, "localhost"));
    // clsWinSocketEvents rejects the self-signed peer in a real handshake.
    Assert.False(Handshake(new clsWinSocketEvents().ValidateTLSCertificate, "localhost"));
  }

  [Fact]
  public void ValidatorsJudgeEachPolicyError()
  {
    X509Chain chain = new X509Chain();
    chain.Build(SelfSigned);
    WindowsSocketEvents lenient = new WindowsSocketEvents { _verifyPeer = false };
    // A missing certificate is refused even without peer verification, while a name mismatch
    // passes only when verification is off.
    Assert.False(lenient.validateTLSCertificate(null, null, null, SslPolicyErrors.RemoteCertificateNotAvailable));
    Assert.True(lenient.validateTLSCertificate(null, SelfSigned, chain, SslPolicyErrors.RemoteCertificateNameMismatch));
    Assert.False(new WindowsSocketEvents { _verifyPeer = true }.validateTLSCertificate(null, SelfSigned, chain, SslPolicyErrors.RemoteCertificateNameMismatch));
    Assert.True(new WindowsSocketEvents { _verifyPeer = true }.validateTLSCertificate(null, SelfSigned, chain, SslPolicyErrors.None));
    // clsWinSocketEvents accepts a certificate with no policy errors and refuses one with chain
    // errors.
    Assert.True(new clsWinSocketEvents().ValidateTLSCertificate(null, SelfSigned, chain, SslPolicyErrors.None));
    Assert.False(new clsWinSocketEvents().ValidateTLSCertificate(null, SelfSigned, chain, SslPolicyErrors.RemoteCertificateChainErrors));
  }

  private static Bitmap Draw(MySeparatorStyle style, Border3DSide shape)
  {
    using (Form form = new Form())
    {
      // The white background makes any painted line show up as a non-white pixel.
      MySeparator separator = new MySeparator { Style = style, Shape = shape, Size = new Size(40, 20), BackColor = Color.White };
      form.Controls.Add(separator);
      Bitmap bitmap = new Bitmap(40, 20);
      separator.DrawToBitmap(bitmap, new Rectangle(0, 0, 40, 20));
      return bitmap;
    }
  }

  /// <summary>
  /// Only red, green and blue are compared, so the bitmap's alpha channel does not affect the
  /// result.
  /// </summary>
  private static bool IsWhite(Color color) => color.R == 255 && color.G == 255 && color.B == 255;

  [Fact]
  public void SeparatorPaintsItsLineOnItsShapesSideAndFlatPaintsNone()
  {
    using (Bitmap raised = Draw(MySeparatorStyle.Raised, Border3DSide.Bottom))
    {
      // Raised on the bottom side paints the last row, 19, and leaves row 2 white.
      Assert.False(IsWhite(raised.GetPixel(20, 19)));
      Assert.True(IsWhite(raised.GetPixel(20, 2)));
    }
    using (Bitmap left = Draw(MySeparatorStyle.Lowered, Border3DSide.Left))
    {
      // Lowered on the left side paints column 0 and leaves the middle white.
      Assert.False(IsWhite(left.GetPixel(0, 10)));
      Assert.True(IsWhite(left.GetPixel(20, 10)));
    }
    using (Bitmap flat = Draw(MySeparatorStyle.Flat, Border3DSide.Bottom))
    {
      // Flat leaves every pixel of the 40 by 20 bitmap white.
      for (int x = 0; x < 40; x++)
        for (int y = 0; y < 20; y++)
          Assert.True(IsWhite(flat.GetPixel(x, y)));
    }
  }
}

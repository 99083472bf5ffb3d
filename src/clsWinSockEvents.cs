/*
 * Holds a GenericProtocol pointer and provides a TLS certificate callback that accepts a remote
 * certificate only when no policy error is reported.
 */
using clsGenericProtocol = GenericProtocol;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;


public class clsWinSocketEvents
{
    
	public unsafe clsGenericProtocol* GenProt
	{
		get
		{
			return _GenProt;
		}
		set
		{
			_GenProt = value;
		}
	}

	public bool ValidateTLSCertificate(object i_udtSender,X509Certificate i_udtCert, X509Chain i_udtChain, SslPolicyErrors i_udtPolicyErrors)
    {
		bool returnValue = false;
		// Any flag, such as RemoteCertificateNameMismatch, leaves the result false.
		if(i_udtPolicyErrors == SslPolicyErrors.None)
		{
			returnValue = true;
		}
		return returnValue;
    }
	
	private unsafe clsGenericProtocol* _GenProt;

}

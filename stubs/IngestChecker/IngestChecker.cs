// Stand-in for IngestChecker.dll, the recorder makers' native checker that the back-end server's
// IntegrityChecker asks whether a file's stored hash agrees with the hash signed by the recorder
// (VPU, BWC, BWC3, BWC4 and MP4 signatures). The real checker holds the recorders' verification
// keys; this stand-in has none, so it confirms no signature: every comparison disagrees.

public class IngestChecker
{
    private static readonly IngestChecker instance = new IngestChecker();

    private IngestChecker()
    {
    }

    /// <summary>The one checker of the process.</summary>
    public static IngestChecker GetInstance()
    {
        return instance;
    }

    /// <summary>VPU hash check: not confirmed without the verification key.</summary>
    public bool CompareHashCodeEx(string hash, string key)
    {
        return false;
    }

    /// <summary>BWC hash check: not confirmed without the verification key.</summary>
    public bool CompareHashCodeExBWC(string hash, string key)
    {
        return false;
    }

    /// <summary>BWC3 hash check: not confirmed without the verification key.</summary>
    public bool CompareHashCodeExBWC3(string hash, string key)
    {
        return false;
    }

    /// <summary>MP4 (BWC4, VPU4000) hash check against the file's certificate: not confirmed.</summary>
    public bool CompareHashCodeMP4(byte[] cert, int certLength, byte[] exp, int expLength, string hash, string key)
    {
        return false;
    }
}

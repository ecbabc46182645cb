namespace Lorvolin.PRIVATRA.ICV.SDK
{
    /// <summary>
    /// UIアプリの終了(FEUICommonData.iAplUIShutdown)
    /// </summary>
    public interface APLUIShutdown
    {
        void AplShutdown();
    }
}

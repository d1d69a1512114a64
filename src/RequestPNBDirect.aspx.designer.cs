public partial class PaymentGateway_RequestPNBDirect {
    protected global::System.Web.UI.HtmlControls.HtmlForm frmPNBDirect;
    protected bool bIsError;
}

/*
 * Turns an incoming query string into a request URL for a bank login page. Page_Load reads the
 * BankUrl, RU, ProductId and QS parameters, checks them against configuration, and looks up a
 * per-product AES key through a stored procedure. Any failed check logs and redirects to
 * Error.aspx. On success it saves the product id in session, then encrypts and URL-encodes RU and
 * QS with that key. These are appended with fixed form fields to strBankUrl, and all of this runs
 * only on the first request, not on postbacks.
 */
using System;
using System.Web.UI;
using FT.GenericBL;
using FT;
using System.Data;
using com.infosys.feba.tools.shoppingmallencryption;
using java.net;
using Microsoft.Practices.EnterpriseLibrary.Data;

public partial class PaymentGateway_RequestPNBDirect : Page
{
    /// <summary>
    /// Starts as the bank address and, after a successful load, holds the full request URL with
    /// every parameter appended.
    /// </summary>
    protected string strBankUrl = string.Empty;
    protected string strData = string.Empty;
    protected string strQS = string.Empty;
    protected string strProductId = string.Empty;
    /// <summary>
    /// Key taken from the first product-mapping row and used for both the QS and RU encryptions.
    /// </summary>
    protected string strEncyptionKey = string.Empty;
    protected string strEncyptedQS = string.Empty;
    protected string strRespUrl = string.Empty;
    protected string strEncyptedRespUrl = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // The database is opened before the postback check, so it is created on every request.
            Database db = DatabaseFactory.CreateDatabase(GenericConfigManager.PG_CONN_STRING, true);
            DataSet dsProductMap = new DataSet();

            if (!Page.IsPostBack)
            {
                LogWriter.WriteLog("RequestPNBDirect.aspx", "Page_Load", "Bank Url: " + Convert.ToString(Request.QueryString["BankUrl"]), "PG");
                LogWriter.WriteLog("RequestPNBDirect.aspx", "Page_Load", "Return Url :" + Convert.ToString(Request.QueryString["RU"]), "PG");
                LogWriter.WriteLog("RequestPNBDirect.aspx", "Page_Load", "QS : " + Convert.ToString(Request.QueryString["QS"]), "PG");
                strBankUrl = Convert.ToString(Request.QueryString["BankUrl"]);
                // bIsError is only ever ORed with later checks, so once one check fails it stays
                // true.
                bIsError = strBankUrl.Length == 0;
                // The host must equal the configured host exactly, so a URL on a subdomain of it
                // also fails.
                bIsError = bIsError || !Uri.TryCreate(strBankUrl, UriKind.Absolute, out Uri uriBank) || uriBank.Host != PGConfigManager.PG_PNBDIRECT_BANKHOST;
                strBankUrl = strBankUrl.EndsWith("?") ? strBankUrl : strBankUrl + "?";
                strRespUrl = Convert.ToString(Request.QueryString["RU"]);
                bIsError = bIsError || strRespUrl.Length == 0;
                strProductId = Convert.ToString(Request.QueryString["ProductId"]);
                bIsError = bIsError || string.IsNullOrEmpty(PGConfigManager.PG_PNBDIRECT_CATEGORYID);

                ////Get Product Specific Details
                dsProductMap = db.ExecuteDataSet("stp_GetBankProductMappingDetails", "PNBDIRECT", strProductId, "");

                // The key is accepted only if a row exists, the column exists and its first-row
                // value is non-empty.
                if ((dsProductMap.Tables[0].Rows.Count > 0)
                        && (dsProductMap.Tables[0].Columns.Contains("sATOMRequestHASHKey"))
                        && (Convert.ToString(dsProductMap.Tables[0].Rows[0]["sATOMRequestHASHKey"]).Length > 0))
                {
                    strEncyptionKey = Convert.ToString(dsProductMap.Tables[0].Rows[0]["sATOMRequestHASHKey"]);
                }
                else
                {
                    bIsError = true;
                }

                if (bIsError)
                {
                    LogWriter.WriteLog("RequestPNBDirect.aspx", "Page_Load", "Kindly check Configurations", "PG");
                    // Passing false skips Response.End, so no ThreadAbortException is raised and
                    // the page finishes its lifecycle.
                    Response.Redirect("Error.aspx", false);
                }
                else
                {
                    // The product id is stored in session only when every check has passed.
                    Session.Add("PNBDIRECT_ProductId", strProductId);
                    LogWriter.WriteLog("RequestPNBDirect.aspx", "Page_Load", "Product Id: " + Session["PNBDIRECT_ProductId"] + " ", "PG");


                    ////Encypt the QS to be send
                    strQS = Convert.ToString(Request.QueryString["QS"]);
                    strEncyptedQS = ShoppingMallSymmetricCipherHelper.encrypt(strQS, strEncyptionKey, "AES");
                    // URL-encoding the ciphertext keeps its characters as data rather than as
                    // query-string separators.
                    strEncyptedQS = URLEncoder.encode(strEncyptedQS, "UTF-8");

                    strEncyptedRespUrl = ShoppingMallSymmetricCipherHelper.encrypt(strRespUrl, strEncyptionKey, "AES");
                    strEncyptedRespUrl = URLEncoder.encode(strEncyptedRespUrl, "UTF-8");

                    // QS= is left last so the encrypted QS can be appended right after it.
                    strData = "FORMSGROUP_ID__=AuthenticationFG&__START_TRAN_FLAG__=Y&__FG_BUTTONS__=LOAD&ACTION.LOAD=Y&AuthenticationFG.LOGIN_FLAG=1&BANK_ID=024&AuthenticationFG.USER_TYPE=1&AuthenticationFG.MENU_ID=CIMSHP&AuthenticationFG.CALL_MODE=2&RU=" + strEncyptedRespUrl + "&CATEGORY_ID=" + Convert.ToString(PGConfigManager.PG_PNBDIRECT_CATEGORYID) + "&QS=";

                    ////Add the QS Parameter to the encypted QueryString - Send the encypted query string to URL
                    strData = strData + strEncyptedQS;
                    strBankUrl = strBankUrl + strData;
                }
            }
        }
        catch (Exception ex)
        {
            // Failures such as the stored procedure call or encryption throwing are logged with
            // the full exception text.
            FT.LogWriter.WriteLog("RequestPNBDirect.aspx", "Page_Load", ex.ToString(), "PG");
            Response.Redirect("Error.aspx", false);
        }
    }
}

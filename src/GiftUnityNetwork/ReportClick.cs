/*
 * Time-sync call: a GET to the sync_time route whose JSON reply fills utc_time; the input adds
 * nothing to the base fields.
 */
namespace GiftUnityNetwork
{
    public class ReportClickInput: GiftAPIInput{
        
    }

    public class ReportClickOperation: GiftAPIOperation {
        public ReportClickOperation() {
            route = "/tbc/sync_time/YOUR_APP_KEY";
            method = "GET";
        }
    }

    public class ReportClickOutput {
        public long utc_time;
    }
}

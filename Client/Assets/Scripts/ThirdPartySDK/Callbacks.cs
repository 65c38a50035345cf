// Stands in for the company's Unity plugin component that receives the SDK's answers (it is added
// to the "SdkCallbackObject" object, and the Java side sends it the SDKConfigHelper.Callback*
// messages). No SDK runs here, so no answer ever comes: no login, no payment.
using UnityEngine;

namespace Dalnolio.Unity.EventReceivers
{
    public class Callbacks : MonoBehaviour
    {
    }
}

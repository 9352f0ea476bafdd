/*
 * Declares an empty model type in the video ads namespace, with no fields and no behaviour.
 */
namespace GiftVideoAds
{
    public class SSVideoAdModel
    {
    }
}

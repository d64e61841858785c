/*
 * Enumerates compatibility results: none, or a product type that does not match the product key.
 */
namespace ValdeZa.SpeechExec.Recognition.Dragon.ProductInfo
{
    public enum DragonProductCompatiblityProblem
    {
        NONE,

        DRAGON_PRODUCT_TYPE_DOESNT_MATCH_PRODUCT_KEY
    }
}

/*
 * Marker property attribute with no data; its presence alone carries meaning.
 */
namespace UnityEngine.PostProcessing
{
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
    }
}

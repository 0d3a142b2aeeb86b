/// <summary>
/// Several scripts have "using UIntro;" but use nothing from it. C# only accepts a using of a
/// namespace that exists, and a namespace exists only while it holds a type, hence this marker.
/// </summary>
namespace UIntro
{
    internal class UIntroMarker
    {
    }
}

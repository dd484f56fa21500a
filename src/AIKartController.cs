/*
 * An AI kart's component, which adds nothing of its own to SafetyCar.
 */
namespace Kart
{
    public class AIKartController : SafetyCar
    {
    }
}

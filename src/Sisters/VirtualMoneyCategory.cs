/*
 * Two kinds of virtual money: money and goblet.
 */
namespace Sisters
{
    public enum VirtualMoneyCategory
    {
        money,
        goblet
    }
}

/*
 * Lists nine internal type values, implicitly numbered 0 (NC) to 8 (O_V).
 */
namespace BelreTec
{
    internal enum TypeX
    {
        NC,
        DI,
        I_V,
        I_mA,
        Ni1000,
        Ni5000,
        Ni5000_2x,
        NTC10k,
        O_V
    }
}

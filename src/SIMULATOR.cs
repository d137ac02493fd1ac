/*
 * Names simulator families and versions: five P3D values, two FSX values, MSFS.
 */
namespace RenteLix
{
    public enum SIMULATOR
    {
        P3D_V1,
        P3D_V2,
        P3D_V3,
        P3D_V4,
        P3D_V5,
        FSX,
        FSX_SE,
        MSFS,
    };
}

/// <summary>
/// Type of GachaData2.MultiPrizeGuard_Removed, a field that nothing reads or writes: it holds
/// no data.
/// </summary>
public class ALHMMGMHKPI_Placeholder_Unused_Guard_Removed
{
}

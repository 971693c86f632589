/*
 * Only groups three public integer constants; it has no fields or methods.
 */
using System.Runtime.CompilerServices;

public class AbnormalityCheckConstant_0_10_30_3100
{
    public const int MAX_FRAME_WALK_DISPLACEMENT = 5000;
    public const int MAX_FRAME_WALK_DISPLACEMENT_SQR = 10000;
    public const int DISPLACEMENT_RECORD_SIZE = 10;
}

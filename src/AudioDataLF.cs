public struct AudioDataLF
{
}

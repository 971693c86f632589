// The guide mission of a standard-mode game (its prologue), which the prologue's scanner and subtitle follow.
public class GuideMissionStandardMode
{
}

/*
 * One bit per panel, so a single value can hold several panels at once; no member uses bit 0x1.
 */
using System;

[Flags]
public enum EUIPanel
{
	Replicator = 0x2,
	Statistics = 0x4,
	Mecha = 0x8,
	TechTree = 0x10,
	DysonEditor = 0x20,
	Starmap = 0x40,
	PowerGenerator = 0x80,
	PowerExchanger = 0x100,
	Miner = 0x200,
	Assembler = 0x400,
	ZScreen = 0x800,
	Dashboard = 0x1000
}

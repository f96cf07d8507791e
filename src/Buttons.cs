/// <summary>
/// Enumerates button identifiers numbered 0 to 19 for dress-up, makeup, hair, accessory and
/// navigation controls.
/// </summary>
public enum Buttons
{
	closed = 0,
	load = 1,
	skintone = 2,
	makeup = 3,
	hair = 4,
	nextmain = 5,
	backdressup = 6,
	belts = 7,
	hairaccess = 8,
	bracelets = 9,
	earings = 10,
	glasses = 11,
	necklaces = 12,
	dresses = 13,
	tshirt = 14,
	bottom = 15,
	shoes = 16,
	purses = 17,
	nextdressup = 18,
	veil = 19,
}

/* Stand-in for the one msvcrt function the game calls that libc lacks: _itoa. */
char *_itoa(int value, char *buffer, int radix)
{
	char digits[33];
	int count = 0, negative = radix == 10 && value < 0;
	unsigned rest = negative ? 0u - (unsigned)value : (unsigned)value;
	do {
		digits[count++] = "0123456789abcdefghijklmnopqrstuvwxyz"[rest % radix];
		rest /= radix;
	} while (rest);
	char *p = buffer;
	if (negative) *p++ = '-';
	while (count) *p++ = digits[--count];
	*p = 0;
	return buffer;
}

/* Small working replacement of the native bOS.dll functions that bOS.Crypto.XOR256Stream imports.
   XOR with a 256-byte key stream made from the key by an RC4-like key schedule; encrypting and decrypting are
   the same transform. Strings are encrypted to hex text; returned strings are malloc'd (Mono frees them). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static void key_stream(const char *key, unsigned char ks[256])
{
	size_t n = strlen(key), i, j = 0;
	unsigned char t;
	if (n == 0) n = 1;
	for (i = 0; i < 256; i++) ks[i] = (unsigned char)i;
	for (i = 0; i < 256; i++) {
		j = (j + ks[i] + (unsigned char)key[i % n]) & 255;
		t = ks[i]; ks[i] = ks[j]; ks[j] = t;
	}
}

static int xor_file(const char *key, const char *in, const char *out)
{
	unsigned char ks[256];
	size_t i = 0;
	int c;
	FILE *fi = fopen(in, "rb"), *fo;
	if (!fi) return 1;
	if (!(fo = fopen(out, "wb"))) { fclose(fi); return 2; }
	key_stream(key, ks);
	while ((c = fgetc(fi)) != EOF) fputc(c ^ ks[i++ & 255], fo);
	fclose(fi);
	return fclose(fo) ? 2 : 0;
}

int XOR256Stream_EncryptFile(const char *key, const char *in, const char *out) { return xor_file(key, in, out); }
int XOR256Stream_DecryptFile(const char *key, const char *in, const char *out) { return xor_file(key, in, out); }

/* Invalid UTF-8 (from a wrong key) becomes '?', as Mono refuses to marshal it back as a string. */
static void to_text(unsigned char *s)
{
	while (*s) {
		unsigned c = *s, n = c < 0x80 ? 0 : c < 0xc2 ? 9 : c < 0xe0 ? 1 : c < 0xf0 ? 2 : c < 0xf5 ? 3 : 9, i;
		unsigned lo = c == 0xe0 ? 0xa0 : c == 0xf0 ? 0x90 : 0x80, hi = c == 0xed ? 0x9f : c == 0xf4 ? 0x8f : 0xbf;
		for (i = 1; n < 9 && i <= n && s[i] >= (i == 1 ? lo : 0x80) && s[i] <= (i == 1 ? hi : 0xbf); i++);
		if (n == 9 || i <= n) *s++ = '?'; else s += n + 1;
	}
}

char *XOR256Stream_Encrypt(const char *key, const char *str)
{
	unsigned char ks[256];
	size_t i, n = strlen(str);
	char *hex = malloc(2 * n + 1);
	key_stream(key, ks);
	for (i = 0; i < n; i++) sprintf(hex + 2 * i, "%02x", (unsigned char)str[i] ^ ks[i & 255]);
	hex[2 * n] = 0;
	return hex;
}

char *XOR256Stream_Decrypt(const char *key, const char *hex)
{
	unsigned char ks[256];
	size_t i, n = strlen(hex) / 2;
	unsigned int b;
	char *str = malloc(n + 1);
	key_stream(key, ks);
	for (i = 0; i < n; i++) { sscanf(hex + 2 * i, "%2x", &b); str[i] = (char)(b ^ ks[i & 255]); }
	str[n] = 0;
	to_text((unsigned char *)str);
	return str;
}

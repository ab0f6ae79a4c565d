/* Replacement for the native encryptdecrypt library that EncryptDecryptDLL calls: the bytes are copied through into
   a buffer the caller releases with Free_d; no cipher, the key is not used. */
#include <stdlib.h>
#include <string.h>

static unsigned char *copy_through(const unsigned char *str, const int *size)
{
    unsigned char *out = malloc(*size > 0 ? (size_t)*size : 1);
    if (out != NULL && *size > 0)
        memcpy(out, str, (size_t)*size);
    return out;
}

unsigned char *Encrypt_d(const unsigned char *str, int *size, const unsigned char *key, int keySize)
{
    (void)key; (void)keySize;
    return copy_through(str, size);
}

unsigned char *Decrypt_d(const unsigned char *str, int *size, const unsigned char *key, int keySize)
{
    (void)key; (void)keySize;
    return copy_through(str, size);
}

void Free_d(void *ptr, int preSize, int retSize)
{
    (void)preSize; (void)retSize;
    free(ptr);
}

/* Stand-in for glpng (glpng.dll): pngBind over libpng. Decodes the file to RGBA, makes a GL texture
   with the asked wrap and filters, fills pngInfo and returns the texture id; 0 when the file can't be read. */
#include <GL/gl.h>
#include <png.h>
#include <stdlib.h>
#include <string.h>

typedef struct { unsigned Width, Height, Depth, Alpha; } pngInfo;

unsigned pngBind(const char *file, int mipmap, int trans, pngInfo *info, int wrapst, int minfilter, int magfilter)
{
	png_image image;
	memset(&image, 0, sizeof image);
	image.version = PNG_IMAGE_VERSION;
	if (!png_image_begin_read_from_file(&image, file)) return 0;
	int alpha = (image.format & PNG_FORMAT_FLAG_ALPHA) != 0, depth = image.format & PNG_FORMAT_FLAG_LINEAR ? 16 : 8;
	image.format = PNG_FORMAT_RGBA;
	unsigned char *pixels = malloc(PNG_IMAGE_SIZE(image));
	if (!png_image_finish_read(&image, NULL, pixels, 0, NULL)) {
		free(pixels);
		return 0;
	}
	GLuint id;
	glGenTextures(1, &id);
	glBindTexture(GL_TEXTURE_2D, id);
	glTexParameteri(GL_TEXTURE_2D, GL_TEXTURE_WRAP_S, wrapst);
	glTexParameteri(GL_TEXTURE_2D, GL_TEXTURE_WRAP_T, wrapst);
	glTexParameteri(GL_TEXTURE_2D, GL_TEXTURE_MIN_FILTER, minfilter);
	glTexParameteri(GL_TEXTURE_2D, GL_TEXTURE_MAG_FILTER, magfilter);
	glTexImage2D(GL_TEXTURE_2D, 0, GL_RGBA, image.width, image.height, 0, GL_RGBA, GL_UNSIGNED_BYTE, pixels);
	free(pixels);
	info->Width = image.width;
	info->Height = image.height;
	info->Depth = depth;
	info->Alpha = alpha ? depth : 0;
	return id;
}

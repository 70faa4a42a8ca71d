/* Stand-in for the plug-in's JPEG decoder, through libjpeg: queued bytes are decoded to RGBA32,
 * rows bottom-up as Texture2D.SetPixels32 expects. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <setjmp.h>
#include <jpeglib.h>

typedef struct Job { struct Job *next; unsigned char *data, *rgba; int length, w, h, decoded; } Job;
typedef struct { struct jpeg_error_mgr pub; jmp_buf jump; } ErrorMgr;

static Job *head, *tail;

static void OnError(j_common_ptr cinfo)
{
	(*cinfo->err->output_message)(cinfo);
	longjmp(((ErrorMgr *)cinfo->err)->jump, 1);
}

/* A file that does not decode gets the caller's own stand-in for a missing image: a blank
 * 512x512 (GalleryMenu.CheckAsynchronousLoad's backup size). */
static void Decode(Job *j)
{
	struct jpeg_decompress_struct cinfo;
	ErrorMgr err;
	unsigned char *volatile rgba = NULL;
	unsigned char *row;

	j->decoded = 1;
	cinfo.err = jpeg_std_error(&err.pub);
	err.pub.error_exit = OnError;
	if (setjmp(err.jump))
	{
		jpeg_destroy_decompress(&cinfo);
		free(rgba);
		j->w = j->h = 512;
		j->rgba = calloc((size_t)512 * 512, 4);
		return;
	}
	jpeg_create_decompress(&cinfo);
	jpeg_mem_src(&cinfo, j->data, (unsigned long)j->length);
	jpeg_read_header(&cinfo, TRUE);
	if (cinfo.jpeg_color_space != JCS_GRAYSCALE) cinfo.out_color_space = JCS_RGB;
	jpeg_start_decompress(&cinfo);
	int w = cinfo.output_width, h = cinfo.output_height, n = cinfo.output_components;
	rgba = malloc((size_t)w * h * 4);
	while (cinfo.output_scanline < (unsigned)h)
	{
		int y = h - 1 - cinfo.output_scanline;
		row = rgba + (size_t)y * w * 4;
		jpeg_read_scanlines(&cinfo, &row, 1);	/* into the row's start, then expanded in place */
		for (int x = w - 1; x >= 0; x--)
		{
			unsigned char *s = row + x * n, *d = row + x * 4;
			d[3] = 255;
			d[2] = s[n - 1];
			d[1] = s[n > 1 ? 1 : 0];
			d[0] = s[0];
		}
	}
	jpeg_finish_decompress(&cinfo);
	jpeg_destroy_decompress(&cinfo);
	j->w = w;
	j->h = h;
	j->rgba = rgba;
}

void FOCAL_DecodeJPEGQueue(const unsigned char *data, int length)
{
	Job *j = calloc(1, sizeof(Job));
	j->data = malloc(length > 0 ? length : 1);
	memcpy(j->data, data, length > 0 ? length : 0);
	j->length = length;
	if (tail) tail->next = j; else head = j;
	tail = j;
}

/* 0 while nothing is queued; else 1 with the size of the oldest queued image. With rgba the
 * pixels are copied out and that image leaves the queue. */
int FOCAL_DecodeJPEGResult(int *w, int *h, unsigned char *rgba)
{
	Job *j = head;

	*w = *h = 0;
	if (!j) return 0;
	if (!j->decoded) Decode(j);
	*w = j->w;
	*h = j->h;
	if (rgba)
	{
		memcpy(rgba, j->rgba, (size_t)j->w * j->h * 4);
		if (!(head = j->next)) tail = NULL;
		free(j->data);
		free(j->rgba);
		free(j);
	}
	return 1;
}

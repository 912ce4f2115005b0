/* Plain stand-in for the native Criteria.Applications.ApplicationHelper.dll, the engine's channel to
   applications. StartUp reads function-call XML from standard input, one call a line, calls the callback
   registered under the call's <Function Name="...">, and writes its reply (or an error Result) as one line. */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef char *(*CallBack)(const char *sValue);
typedef struct Primitive { char *name; CallBack cb; struct Primitive *next; } Primitive;
typedef struct { Primitive *primitives; } Host;

void *CreateClass(void) { return calloc(1, sizeof(Host)); }

void DeleteClass(void *instance)
{
	Primitive *p = ((Host *)instance)->primitives, *n;
	for (; p; p = n) { n = p->next; free(p->name); free(p); }
	free(instance);
}

void AddCallBack(void *instance, CallBack cb, const char *sPrimitiveName)
{
	Primitive *p = malloc(sizeof(Primitive));
	p->name = strdup(sPrimitiveName);
	p->cb = cb;
	p->next = ((Host *)instance)->primitives;
	((Host *)instance)->primitives = p;
}

/* The application name is not checked: every line is a call for it. The reply string comes from Mono's
   marshalling of the delegate's return and is left to it. */
void StartUp(void *instance, const char *sApplicationName)
{
	FILE *in = fdopen(dup(0), "r");
	char *line = NULL, *name, *end;
	size_t size = 0;
	ssize_t n;
	Primitive *p;
	while ((n = getline(&line, &size, in)) >= 0) {
		while (n > 0 && (line[n - 1] == '\n' || line[n - 1] == '\r')) line[--n] = 0;
		if (n == 0) continue;
		name = strstr(line, "<Function");
		name = name ? strstr(name, " Name=\"") : NULL;
		name = name ? name + 7 : "";
		end = strchr(name, '"');
		for (p = ((Host *)instance)->primitives; p; p = p->next)
			if (end && strlen(p->name) == (size_t)(end - name) && !strncmp(p->name, name, end - name)) break;
		if (p) printf("%s\n", p->cb(line));
		else printf("<Result Code=\"1\"><Message>Unknown primitive %.*s</Message><Parameters></Parameters></Result>\n",
			end ? (int)(end - name) : 0, name);
		fflush(stdout);
	}
	free(line);
	fclose(in);
}

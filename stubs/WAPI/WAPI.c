/* A plain stand-in for the native workflow engine WAPI.dll (C with libxml2), with the entry points that the
   Scenario.WAPI wrappers reach. State is XML files in the folder named by the environment variable SCENARIO_WAPI_HOME,
   else the folder "wapi" beside this library (the execution directory; the check-list folder is its bin/Checks):
     templates/<Name>.xml  its one <Workflow> (as Create Template writes it)   counter  the last process id
     instances/<id>.xml    one process each   datatypes.xml users.xml roles.xml applications.xml  read as they are
   An instance is its template with ProcessId, Status and the attribute WorkflowProcess.Id, every activity CREATED.
   Starting stores the given attributes, sets RUNNING, completes Start and queues what Start's transitions lead to.
   Completing an activity sets its owner and result and queues what its transitions with no value or the result's value
   lead to; End, when queued, completes itself and the process. Each status change goes into the activity's Log as
   XMLLog.AddStatus does: the former Status and Date become a <Status Date> child.
   Activity lists, over every instance or over one process:
     getActivityList QUEUED; getAllActivityList all; getAllMyActivityList QUEUED or owned by the user;
     getWorkItemListRunningNoNotify RUNNING and owned by the user; getWorkItemListByNotify MANUAL or WAITINGEVENT;
     getActivitiesByProcess all; getActivityListByProcess QUEUED; getWorkItemListNoRunningByProcess owned by the user
     and not RUNNING; getWorkItemListRunningByProcess RUNNING and owned by the user.
   Operations: acquire and lock (doWorkItem) set the owner and RUNNING; assign and reassign set the owner; release
   clears the owner and queues again; stop sets ERROR; complete (both forms) as above.
   Errors set a nonzero iCode and a message. Returned strings and messages are malloc'd: Mono frees them. */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <libxml/parser.h>
#include <libxml/tree.h>

typedef struct { int iCode; char *sMsg; } Response;
enum { ALL, AVAILABLE, VISIBLE, LOCKED, NOTIFY, IDLE };

static const char *home(void)
{
	static char dir[PATH_MAX];
	const char *env = getenv("SCENARIO_WAPI_HOME");
	Dl_info info;
	if (env && *env) { snprintf(dir, sizeof dir, "%s", env); return dir; }
	dladdr((void *)home, &info);
	if (!realpath(info.dli_fname, dir)) snprintf(dir, sizeof dir, "%s", info.dli_fname);
	strcpy(strrchr(dir, '/') + 1, "wapi");
	return dir;
}

static const char *path(const char *fmt, const char *a, const char *b)
{
	static char p[PATH_MAX];
	char name[PATH_MAX];
	snprintf(name, sizeof name, fmt, a, b);
	snprintf(p, sizeof p, "%s/%s", home(), name);
	return p;
}

static int fail(Response *r, int code, const char *fmt, const char *arg)
{
	char msg[PATH_MAX + 64];
	snprintf(msg, sizeof msg, fmt, arg ? arg : "");
	r->iCode = code;
	r->sMsg = strdup(msg);
	return 0;
}

static const char *now(void)
{
	static char s[32];
	time_t t = time(NULL);
	strftime(s, sizeof s, "%Y-%m-%dT%H:%M:%S", localtime(&t));
	return s;
}

/* n, or the first element after it, named name */
static xmlNodePtr next(xmlNodePtr n, const char *name)
{
	for (; n; n = n->next)
		if (n->type == XML_ELEMENT_NODE && !strcmp((const char *)n->name, name)) return n;
	return NULL;
}
#define child(n, name) next((n) ? (n)->children : NULL, name)

static int is(xmlNodePtr n, const char *attr, const char *value)
{
	xmlChar *v = n ? xmlGetProp(n, BAD_CAST attr) : NULL;
	int eq = !strcmp(v ? (const char *)v : "", value ? value : "");
	xmlFree(v);
	return eq;
}

static xmlNodePtr named(xmlNodePtr list, const char *elem, const char *attr, const char *value)
{
	xmlNodePtr n;
	for (n = child(list, elem); n && !is(n, attr, value); n = next(n->next, elem));
	return n;
}

static xmlNodePtr need(xmlNodePtr n, const char *name)
{
	xmlNodePtr c = child(n, name);
	return c ? c : xmlNewChild(n, NULL, BAD_CAST name, NULL);
}

static xmlDocPtr load(const char *file)
{
	return xmlReadFile(file, NULL, XML_PARSE_NOBLANKS | XML_PARSE_NOERROR | XML_PARSE_NOWARNING);
}

static xmlDocPtr parse(const char *xml)
{
	return xml ? xmlReadMemory(xml, strlen(xml), NULL, NULL, XML_PARSE_NOBLANKS | XML_PARSE_NOERROR | XML_PARSE_NOWARNING) : NULL;
}

static xmlDocPtr document(const char *root)
{
	xmlDocPtr d = xmlNewDoc(BAD_CAST "1.0");
	xmlDocSetRootElement(d, xmlNewNode(NULL, BAD_CAST root));
	return d;
}

/* n as text, with its document freed */
static char *reply(xmlDocPtr d, xmlNodePtr n)
{
	xmlBufferPtr b = xmlBufferCreate();
	char *s;
	xmlNodeDump(b, d, n, 0, 0);
	s = strdup((const char *)xmlBufferContent(b));
	xmlBufferFree(b);
	xmlFreeDoc(d);
	return s;
}

static char *shipped(const char *file, Response *r)
{
	xmlDocPtr d = load(path(file, NULL, NULL));
	if (!d) { fail(r, 4, "Cannot read %s", path(file, NULL, NULL)); return NULL; }
	return reply(d, xmlDocGetRootElement(d));
}

static xmlDocPtr instance(const char *id, Response *r)
{
	xmlDocPtr d = load(path("instances/%s.xml", id, NULL));
	if (!d) fail(r, 2, "Unknown process: %s", id);
	return d;
}

static void store(xmlDocPtr d)
{
	xmlChar *id = xmlGetProp(xmlDocGetRootElement(d), BAD_CAST "ProcessId");
	xmlSaveFormatFileEnc(path("instances/%s.xml", (const char *)id, NULL), d, "UTF-8", 1);
	xmlFree(id);
}

/* a <Workflows> of the one workflow of each of the folder's files */
static xmlDocPtr all(const char *dir)
{
	xmlDocPtr d = document("Workflows"), f;
	struct dirent **e;
	int i, n = scandir(path(dir, NULL, NULL), &e, NULL, versionsort);
	for (i = 0; i < n; free(e[i++])) {
		if (!strstr(e[i]->d_name, ".xml") || !(f = load(path("%s/%s", dir, e[i]->d_name)))) continue;
		xmlAddChild(xmlDocGetRootElement(d), xmlDocCopyNode(xmlDocGetRootElement(f), d, 1));
		xmlFreeDoc(f);
	}
	if (n >= 0) free(e);
	return d;
}

/* XMLLog.AddStatus */
static void status(xmlNodePtr activity, const char *st)
{
	xmlNodePtr log = need(activity, "Log");
	xmlChar *old = xmlGetProp(log, BAD_CAST "Status"), *date = xmlGetProp(log, BAD_CAST "Date");
	xmlSetProp(xmlNewTextChild(log, NULL, BAD_CAST "Status", old ? old : BAD_CAST ""), BAD_CAST "Date", date ? date : BAD_CAST "");
	xmlFree(old);
	xmlFree(date);
	xmlSetProp(log, BAD_CAST "Status", BAD_CAST st);
	xmlSetProp(log, BAD_CAST "Date", BAD_CAST now());
}

/* each given Attribute replaces the one of its name, or is added */
static void merge(xmlNodePtr attrs, xmlNodePtr given)
{
	xmlNodePtr a, old;
	xmlChar *name;
	for (a = child(given, "Attribute"); a; a = next(a->next, "Attribute")) {
		name = xmlGetProp(a, BAD_CAST "Name");
		old = named(attrs, "Attribute", "Name", (const char *)name);
		if (old) { xmlReplaceNode(old, xmlDocCopyNode(a, attrs->doc, 1)); xmlFreeNode(old); }
		else xmlAddChild(attrs, xmlDocCopyNode(a, attrs->doc, 1));
		xmlFree(name);
	}
}

/* queues what the transitions from the activity lead to: all of them with no result, else those with no value or its value */
static void advance(xmlNodePtr w, const char *from, const char *result)
{
	xmlNodePtr t, a;
	xmlChar *to;
	for (t = child(child(w, "Transitions"), "Transition"); t; t = next(t->next, "Transition")) {
		if (!is(t, "From", from) || !(!result || is(t, "Value", "") || is(t, "Value", result))) continue;
		to = xmlGetProp(t, BAD_CAST "To");
		if ((a = named(child(w, "Activities"), "Activity", "Name", (const char *)to))) {
			status(a, "QUEUED");
			if (!strcmp((const char *)to, "End")) {
				status(a, "COMPLETED");
				xmlSetProp(w, BAD_CAST "Status", BAD_CAST "COMPLETED");
			}
		}
		xmlFree(to);
	}
}

static xmlDocPtr create(const char *name, Response *r)
{
	xmlDocPtr t = load(path("templates/%s.xml", name, NULL)), d;
	xmlNodePtr w, a, log, tmp;
	char id[32];
	long n = 0;
	FILE *f;
	if (!t) { fail(r, 1, "Unknown template: %s", name); return NULL; }
	if ((f = fopen(path("counter", NULL, NULL), "r"))) { if (fscanf(f, "%ld", &n) != 1) n = 0; fclose(f); }
	if ((f = fopen(path("counter", NULL, NULL), "w"))) { fprintf(f, "%ld\n", ++n); fclose(f); }
	snprintf(id, sizeof id, "%ld", n);
	d = xmlNewDoc(BAD_CAST "1.0");
	xmlDocSetRootElement(d, w = xmlDocCopyNode(xmlDocGetRootElement(t), d, 1));
	xmlFreeDoc(t);
	xmlSetProp(w, BAD_CAST "ProcessId", BAD_CAST id);
	xmlSetProp(w, BAD_CAST "Status", BAD_CAST "CREATED");
	for (a = child(child(w, "Activities"), "Activity"); a; a = next(a->next, "Activity")) {
		xmlSetProp(a, BAD_CAST "ProcessId", BAD_CAST id);
		log = need(a, "Log");
		xmlSetProp(log, BAD_CAST "Status", BAD_CAST "CREATED");
		xmlSetProp(log, BAD_CAST "Date", BAD_CAST now());
	}
	tmp = xmlNewNode(NULL, BAD_CAST "Attributes");
	xmlSetProp(xmlNewTextChild(tmp, NULL, BAD_CAST "Attribute", BAD_CAST id), BAD_CAST "Name", BAD_CAST "WorkflowProcess.Id");
	merge(need(w, "Attributes"), tmp);
	xmlFreeNode(tmp);
	store(d);
	return d;
}

static int start(xmlDocPtr d, const char *attrs, Response *r)
{
	xmlNodePtr w = xmlDocGetRootElement(d), s = named(child(w, "Activities"), "Activity", "Name", "Start");
	xmlDocPtr a = parse(attrs);
	if (!s) { xmlFreeDoc(a); return fail(r, 3, "Unknown activity: %s", "Start"); }
	if (a) merge(need(w, "Attributes"), xmlDocGetRootElement(a));
	xmlFreeDoc(a);
	xmlSetProp(w, BAD_CAST "Status", BAD_CAST "RUNNING");
	status(s, "COMPLETED");
	advance(w, "Start", NULL);
	store(d);
	return 1;
}

/* the activity that the wrapper's <Activity ProcessId Name> names, in its instance */
static xmlNodePtr activity(const char *xml, xmlDocPtr *d, Response *r)
{
	xmlDocPtr x = parse(xml);
	xmlNodePtr root = x ? xmlDocGetRootElement(x) : NULL, a = NULL;
	xmlChar *id = root ? xmlGetProp(root, BAD_CAST "ProcessId") : NULL, *name = root ? xmlGetProp(root, BAD_CAST "Name") : NULL;
	if ((*d = instance((const char *)id, r)) && !(a = named(child(xmlDocGetRootElement(*d), "Activities"), "Activity", "Name", (const char *)name))) {
		fail(r, 3, "Unknown activity: %s", (const char *)name);
		xmlFreeDoc(*d);
	}
	xmlFree(id);
	xmlFree(name);
	xmlFreeDoc(x);
	return a;
}

static int pick(int kind, xmlNodePtr log, const char *user)
{
	int mine = user && *user && is(log, "Owner", user);
	switch (kind) {
	case AVAILABLE: return is(log, "Status", "QUEUED");
	case VISIBLE: return is(log, "Status", "QUEUED") || mine;
	case LOCKED: return is(log, "Status", "RUNNING") && mine;
	case NOTIFY: return is(log, "Status", "MANUAL") || is(log, "Status", "WAITINGEVENT");
	case IDLE: return !is(log, "Status", "RUNNING") && mine;
	}
	return 1;
}

static char *list(int kind, const char *id, const char *user, Response *r)
{
	xmlDocPtr d = id ? instance(id, r) : all("instances"), out;
	xmlNodePtr w, a;
	if (!d) return NULL;
	out = document("Activities");
	for (w = id ? xmlDocGetRootElement(d) : child(xmlDocGetRootElement(d), "Workflow"); w; w = next(w->next, "Workflow"))
		for (a = child(child(w, "Activities"), "Activity"); a; a = next(a->next, "Activity"))
			if (pick(kind, child(a, "Log"), user)) xmlAddChild(xmlDocGetRootElement(out), xmlDocCopyNode(a, out, 1));
	xmlFreeDoc(d);
	return reply(out, xmlDocGetRootElement(out));
}

/* sets the owner and the result when given, then the status; a result completes the activity */
static void play(const char *xml, const char *owner, const char *st, const char *result, Response *r)
{
	xmlDocPtr d;
	xmlNodePtr a = activity(xml, &d, r), log;
	xmlChar *name;
	if (!a) return;
	log = need(a, "Log");
	if (owner) xmlSetProp(log, BAD_CAST "Owner", BAD_CAST owner);
	if (result) xmlSetProp(log, BAD_CAST "Result", BAD_CAST result);
	if (st) status(a, st);
	if (result) {
		name = xmlGetProp(a, BAD_CAST "Name");
		advance(xmlDocGetRootElement(d), (const char *)name, result);
		xmlFree(name);
	}
	store(d);
	xmlFreeDoc(d);
}

/* session and folders */
void *InitSession(Response *r)
{
	mkdir(path("templates", NULL, NULL), 0777);
	mkdir(path("instances", NULL, NULL), 0777);
	return NULL;
}
void *InitSessionWithParams(const char *configFile, Response *r) { return InitSession(r); }
void *EndSession(Response *r) { return NULL; }
char *GetCheckListFolder(Response *r) { return strdup(path("bin/Checks", NULL, NULL)); }
char *GetScenarioExecutionDirectory(Response *r) { return strdup(home()); }

/* processes */
char *getWorkflowsTemplate(Response *r)
{
	xmlDocPtr d = all("templates");
	return reply(d, xmlDocGetRootElement(d));
}

char *getWorkflowInstances(Response *r)
{
	xmlDocPtr d = all("instances");
	return reply(d, xmlDocGetRootElement(d));
}

char *getWorkflowInstance(const char *id, Response *r)
{
	xmlDocPtr d = instance(id, r);
	return d ? reply(d, xmlDocGetRootElement(d)) : NULL;
}

char *createWorkflowInstance(const char *name, Response *r)
{
	xmlDocPtr d = create(name, r);
	return d ? reply(d, xmlDocGetRootElement(d)) : NULL;
}

void startWorkflowInstance(const char *id, const char *attrs, int synch, Response *r)
{
	xmlDocPtr d = instance(id, r);
	if (d) start(d, attrs, r);
	xmlFreeDoc(d);
}

char *startWorkflow(const char *name, const char *attrs, int synch, Response *r)
{
	xmlDocPtr d = create(name, r);
	char *id = NULL;
	if (d && start(d, attrs, r)) id = (char *)xmlGetProp(xmlDocGetRootElement(d), BAD_CAST "ProcessId");
	xmlFreeDoc(d);
	return id;
}

void setProcessAttributes(const char *id, const char *attrs, Response *r)
{
	xmlDocPtr d = instance(id, r), a = parse(attrs);
	if (d && a) {
		merge(need(xmlDocGetRootElement(d), "Attributes"), xmlDocGetRootElement(a));
		store(d);
	}
	xmlFreeDoc(a);
	xmlFreeDoc(d);
}

/* data types, users, roles, applications */
char *getDataTypes(Response *r) { return shipped("datatypes.xml", r); }
char *getUsers(Response *r) { return shipped("users.xml", r); }
char *getApplications(Response *r) { return shipped("applications.xml", r); }

char *getRolesBykey(const char *key, Response *r)
{
	xmlDocPtr d = load(path("roles.xml", NULL, NULL));
	xmlNodePtr role = d ? named(xmlDocGetRootElement(d), "Role", "Key", key) : NULL;
	if (!role) { xmlFreeDoc(d); fail(r, 5, "Unknown role: %s", key); return NULL; }
	return reply(d, role);
}

/* activities */
char *setActivityAttributes(const char *xml, const char *attrs, const char *user, Response *r)
{
	xmlDocPtr d, a;
	xmlNodePtr act = activity(xml, &d, r), old, copy;
	if (!act) return NULL;
	a = parse(attrs);
	copy = xmlDocCopyNode(xmlDocGetRootElement(a), d, 1);
	xmlFreeDoc(a);
	if ((old = child(act, "Attributes"))) { xmlReplaceNode(old, copy); xmlFreeNode(old); }
	else xmlAddChild(act, copy);
	store(d);
	return reply(d, copy);
}

char *getActivityAttributes(const char *xml, const char *owner, Response *r)
{
	xmlDocPtr d;
	xmlNodePtr act = activity(xml, &d, r);
	return act ? reply(d, need(act, "Attributes")) : NULL;
}

char *getActivityList(const char *user, Response *r) { return list(AVAILABLE, NULL, user, r); }
char *getAllActivityList(const char *user, Response *r) { return list(ALL, NULL, user, r); }
char *getAllMyActivityList(const char *user, Response *r) { return list(VISIBLE, NULL, user, r); }
char *getWorkItemListRunningNoNotify(const char *user, Response *r) { return list(LOCKED, NULL, user, r); }
char *getWorkItemListByNotify(const char *user, Response *r) { return list(NOTIFY, NULL, user, r); }
char *getActivitiesByProcess(const char *id, Response *r) { return list(ALL, id, NULL, r); }
char *getActivityListByProcess(const char *id, const char *user, Response *r) { return list(AVAILABLE, id, user, r); }
char *getWorkItemListNoRunningByProcess(const char *id, const char *user, Response *r) { return list(IDLE, id, user, r); }
char *getWorkItemListRunningByProcess(const char *id, const char *user, Response *r) { return list(LOCKED, id, user, r); }

void acquireActivity(const char *xml, const char *user, Response *r) { play(xml, user, "RUNNING", NULL, r); }
void doWorkItem(const char *xml, const char *user, Response *r) { play(xml, user, "RUNNING", NULL, r); }
void assignActivity(const char *xml, const char *user, Response *r) { play(xml, user, NULL, NULL, r); }
void reassignWorkItem(const char *xml, const char *user, Response *r) { play(xml, user, NULL, NULL, r); }
void releaseWorkItem(const char *xml, Response *r) { play(xml, "", "QUEUED", NULL, r); }
void stopWorkItem(const char *xml, const char *user, Response *r) { play(xml, NULL, "ERROR", NULL, r); }
void completeWorkItem(const char *xml, const char *user, const char *result, Response *r) { play(xml, user, "COMPLETED", result ? result : "", r); }
void completeWorkItemSynch(const char *xml, const char *user, const char *result, Response *r) { play(xml, user, "COMPLETED", result ? result : "", r); }

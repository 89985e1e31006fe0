/*
 * Stand-in for Windows' Kernel32: SetConsoleCtrlHandler only; a thread calls it on SIGINT.
 */
#include <pthread.h>
#include <signal.h>
#include <unistd.h>

static int (*handler)(int);
static int fds[2];

static void on_signal(int sig)
{
	write(fds[1], "", 1);
}

static void *reader(void *unused)
{
	char c;
	while (read(fds[0], &c, 1) == 1)
		handler(0);
	return 0;
}

int SetConsoleCtrlHandler(int (*h)(int), int add)
{
	pthread_t thread;
	handler = h;
	pipe(fds);
	pthread_create(&thread, 0, reader, 0);
	signal(SIGINT, on_signal);
	return 1;
}

LIB = $(wildcard 003_WordToLatexLib/src/*.cs 003_WordToLatexLib/src/Class/*.cs)
MCS = mcs -r:System.IO.Compression -r:System.IO.Compression.FileSystem

all: bin/WordToLatex.exe bin/libKernel32.so bin/config.xml

bin/WordToLatex.exe: 001_WordToLatexBin/src/*.cs $(LIB)
	mkdir -p bin && $(MCS) -out:$@ $^

bin/libKernel32.so: stubs/Kernel32.c
	mkdir -p bin && gcc -shared -fPIC -pthread -o $@ $<

bin/config.xml: config.xml
	mkdir -p bin && cp $< $@

test: all
	sh tests/run.sh

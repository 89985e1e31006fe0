LIB = 003_WordToLatexLib/src/*.cs 003_WordToLatexLib/src/Class/*.cs
MCS = mcs -r:System.IO.Compression -r:System.IO.Compression.FileSystem
$(shell mkdir -p bin)

all: bin/WordToLatexGui.exe bin/WordToLatex.exe bin/libKernel32.so bin/config.xml

bin/WordToLatex.exe: 001_WordToLatexBin/src/*.cs $(LIB)
	$(MCS) -out:$@ $^

bin/WordToLatexGui.exe: 002_WordToLatexGui/src/*.cs $(LIB)
	$(MCS) -t:winexe -r:System.Windows.Forms -out:$@ $^

bin/libKernel32.so: stubs/Kernel32.c
	gcc -shared -fPIC -pthread -o $@ $<

bin/config.xml: config.xml
	cp $< $@

test: all
	sh tests/run.sh

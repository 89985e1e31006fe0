LIB = WordToLatex.Lib/src/*.cs WordToLatex.Lib/src/Class/*.cs
MCS = mcs -r:System.IO.Compression -r:System.IO.Compression.FileSystem
$(shell mkdir -p bin)

all: bin/WordToLatexGui.exe bin/WordToLatex.exe bin/libKernel32.so bin/config.xml

bin/WordToLatex.exe: WordToLatex.Bin/src/*.cs $(LIB)
	$(MCS) -out:$@ $^

bin/WordToLatexGui.exe: WordToLatex.Gui/src/*.cs $(LIB)
	$(MCS) -t:winexe -r:System.Windows.Forms -out:$@ $^

bin/libKernel32.so: stubs/Kernel32.c
	gcc -shared -fPIC -pthread -o $@ $<

bin/config.xml: config.xml
	cp $< $@

test: all
	sh tests/run.sh

#!/usr/bin/env python3
"""Makes the module's index files from its book files: python3 tools/make_index.py src/russian

Reads ru01.htm ... ru77.htm (windows-1251), where each chapter begins with <h4>N</h4> and each
verse stands as <sup>N</sup> text<br> with a line break after it, and writes verses.idx,
words.dat and words.idx in the layout that Form1, Index_Collection and Words_File read."""
import re, struct, sys

folder = sys.argv[1]
verses = [0] * 78          # entry 0 is not read; entries 1..77 are where each book's table starts
words = {}                 # word -> sorted list of (book, chapter, verse)
for book in range(1, 78):
    data = open("%s/ru%02d.htm" % (folder, book), "rb").read()
    chapters = []
    for m in re.finditer(rb"<h4>\d+</h4>|<sup>(\d+)</sup> (.*?)<br>", data):
        if m.group(1) is None:
            chapters.append([])
        else:
            chapters[-1].append(m)
    verses[book] = len(verses)
    table = len(verses)
    verses += [len(chapters)] + [0] * len(chapters)
    for c, found in enumerate(chapters, 1):
        # getVerse cuts 18 bytes and the next verse's digits between two verses.
        for a, b in zip(found, found[1:]):
            assert b.start(2) - a.end(2) == 18 + len(b.group(1)), (book, c, b.group(1))
        verses[table + c] = len(verses)
        verses += [len(found) + 1] + [m.start(2) for m in found] + [found[-1].end(2)]
        for m in found:
            place = (book, c, int(m.group(1)))
            for w in re.findall("[а-яё]+", m.group(2).decode("cp1251").lower()):
                if words.setdefault(w, [])[-1:] != [place]:
                    words[w].append(place)

def raw(word):
    return word.replace("ё", chr(184))

order = sorted(words, key=raw)
dat, idx = b"", []
for w in order:
    idx.append(len(dat))
    places = words[w]
    b = w.encode("cp1251")
    dat += bytes([len(b)]) + b + struct.pack("<i", len(places)) + b"".join(bytes(p) for p in places)
open(folder + "/verses.idx", "wb").write(struct.pack("<%di" % len(verses), *verses))
open(folder + "/words.dat", "wb").write(dat)
open(folder + "/words.idx", "wb").write(struct.pack("<%di" % len(idx), *idx))

<html><head><title>alliance/index</title></head><body><h1>alliance/index</h1><p><a href="/alliance/index.php?close=true">Close</a></p></body></html>

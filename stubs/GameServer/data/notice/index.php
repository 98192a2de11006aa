<html><head><title>notice/index</title></head><body><h1>notice/index</h1><p><a href="/notice/index.php?close=true">Close</a></p></body></html>

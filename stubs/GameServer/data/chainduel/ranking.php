<html><head><title>chainduel/ranking</title></head><body><h1>chainduel/ranking</h1><p><a href="/chainduel/ranking.php?close=true">Close</a></p></body></html>

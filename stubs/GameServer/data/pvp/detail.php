<html><head><title>pvp/detail</title></head><body><h1>pvp/detail</h1><p><a href="/pvp/detail.php?close=true">Close</a></p></body></html>

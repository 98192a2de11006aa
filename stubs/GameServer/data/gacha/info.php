<html><head><title>gacha/info</title></head><body><h1>gacha/info</h1><p><a href="/gacha/info.php?close=true">Close</a></p></body></html>
